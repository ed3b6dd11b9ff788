/*
 * Nested helpers of DatabaseDialog drive the animation preview and the animation, character and
 * monster-drop editors, plus mouse tracking on a 32-pixel cell canvas. AnimationInstance replays
 * one AnimationCommand. Its constructor fixes the start offsets and colours and may start a sound.
 * Each later Draw call takes the current preview time and advances the motion, the sprite frame,
 * the scale and the colour fade until the command's lifetime runs out. The handler classes turn
 * list and grid events into edits of owner.projectData, then call BindEditor(false) and
 * OnFieldChanged(null, null) to rebind the controls and mark the data changed. Drop items travel
 * through the clipboard as a base64-serialized GameMonster.
 */
using Actions;
using Commons;
using Dialogs;
using Creator.Components;
using Creator.Components.Wrappers;
using Creator.Properties;
using GameData;
using Localization;
using NAudio.Vorbis;
using NAudio.Wave;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Creator
{
	public partial class DatabaseDialog : Form, NekoEventListener
	{
		/// <summary>
		/// Replays one emission of an AnimationCommand in the preview. The owner calls Draw with
		/// rising animation times and calls Dispose2 to release the sound and image it holds.
		/// </summary>
		public class AnimationInstance
		{
			private Animation animation;

			private AnimationCommand command;

			/// <summary>
			/// Animation time seen at the previous Draw call; the gap to the next call is the step
			/// used for physics and lifetime.
			/// </summary>
			private double lastTime;

			/// <summary>
			/// The default is always overwritten by the constructor's position argument.
			/// </summary>
			private PointF position = new PointF(50f, 75f);

			private PointF startPosition = new PointF(50f, 75f);

			private PointF velocity;

			private PointF scale;

			private float[] startColorChannels = new float[4];

			private float[] endColorChannels = new float[4];

			/// <summary>
			/// As set here, X offsets and X motion are multiplied by 1 and Y ones by 0, so Draw
			/// leaves position.Y unchanged and startDirOffsetY adds nothing.
			/// </summary>
			private Point direction = new Point(1, 0);

			/// <summary>
			/// Shared by every instance; passing a seed to any constructor replaces it, so that
			/// seed also drives the jitter of every instance created afterwards.
			/// </summary>
			private static Random random = new Random(Environment.TickCount);

			private IWavePlayer audioOutput;

			private WaveStream audioReader;

			/// <summary>
			/// Animation time accumulated since creation; once it reaches command.lifetime the
			/// instance stops drawing and reports destroyed.
			/// </summary>
			private float elapsed;

			private ImageAsset image;

			private int frameIndex;

			/// <summary>
			/// With a lifetime of 0 this is true from the start, since elapsed begins at 0.
			/// </summary>
			public bool destroyed => elapsed >= (float)command.lifetime;

			/// <summary>
			/// Sound is attempted only when both playSound and bgSound are true. Any earlier
			/// failure to find the image or sound leaves the instance silent but still drawable.
			/// </summary>
			public AnimationInstance(Animation animation, AnimationCommand command, double animationTime, PointF position, bool bgSound, bool playSound, int? seed = null, int dir = 0)
			{
				if (seed.HasValue)
				{
					random = new Random(seed.Value);
				}
				this.position = position;
				startPosition = position;
				this.animation = animation;
				this.command = command;
				lastTime = animationTime;
				velocity = new PointF(command.moveSpeedX, command.moveSpeedY);
				scale = new PointF(command.startScaleX, command.startScaleY);
				// Y offsets are subtracted, so a positive startOffsetY moves the sprite up the
				// screen. Example: a start X of 50 with startDirOffsetX 5 and startOffsetX 10
				// gives 50 + 1*5 + 10 = 65.
				this.position.X += (float)direction.X * command.startDirOffsetX + command.startOffsetX;
				this.position.Y += (float)direction.Y * command.startDirOffsetY - command.startOffsetY;
				// Jitter lies in [-0.5, 0.5) times the range, so randomOffsetX 20 shifts X by up
				// to 10 either way.
				this.position.X += (float)((random.NextDouble() - 0.5) * (double)command.randomOffsetX);
				this.position.Y += (float)((random.NextDouble() - 0.5) * (double)command.randomOffsetY);
				frameIndex = dir;
				// The stored uint is read as ARGB and each channel is scaled to 0..1.
				// uint.MaxValue, the default used by OnAddCommandRequested, gives 1 for all four
				// channels, so the colour matrix leaves the sprite unchanged.
				Color color = Color.FromArgb((int)command.startColor);
				startColorChannels[0] = (float)(int)color.R / 255f;
				startColorChannels[1] = (float)(int)color.G / 255f;
				startColorChannels[2] = (float)(int)color.B / 255f;
				startColorChannels[3] = (float)(int)color.A / 255f;
				color = Color.FromArgb((int)command.endColor);
				endColorChannels[0] = (float)(int)color.R / 255f;
				endColorChannels[1] = (float)(int)color.G / 255f;
				endColorChannels[2] = (float)(int)color.B / 255f;
				endColorChannels[3] = (float)(int)color.A / 255f;
				// May be null when the resource is missing; Draw then returns before drawing
				// anything.
				image = Project.instance.GetResource(this.animation.imageID);
				if (!playSound || !bgSound)
				{
					return;
				}
				ImageAsset q4o2 = Project.instance.GetResource(command.soundID);
				if (q4o2 == null)
				{
					return;
				}
				// A reader is tried through AudioFileReader first and VorbisWaveReader second; if
				// both throw, the constructor returns with no sound.
				try
				{
					audioReader = new AudioFileReader(q4o2.FilePath);
				}
				catch (Exception)
				{
					try
					{
						audioReader = new VorbisWaveReader(q4o2.FilePath);
					}
					catch (Exception)
					{
						return;
					}
				}
				// Playback continues in the background; the output is kept in a field so Dispose2
				// can dispose it.
				try
				{
					audioOutput = new WaveOut();
					audioOutput.Init(audioReader);
					audioOutput.Play();
				}
				catch (DllNotFoundException)
				{
					// NAudio's WaveOut needs winmm.dll: without it the frames play without their sound.
					GC.SuppressFinalize(audioOutput);
					audioOutput = null;
				}
			}

			/// <summary>
			/// Fields are nulled after release, so a second call finds nothing left to dispose.
			/// </summary>
			public void Dispose2()
			{
				audioReader?.Dispose();
				audioOutput?.Dispose();
				image?.ReleaseImages();
				audioReader = null;
				audioOutput = null;
				image = null;
			}

			public void Draw(Graphics g, double animationTime, bool collision)
			{
				// num is the step since the last call. num2 is the time since the command's own
				// start, and it picks the sprite frame.
				double num = animationTime - lastTime;
				lastTime = animationTime;
				double num2 = animationTime - command.Time;
				// elapsed advances before the early returns below, so the lifetime runs out even
				// while there is no image or action to draw.
				elapsed += (float)num;
				// Progress from 0 to 1 drives the scale and colour blends. The 0.01 floor avoids
				// dividing by zero. Example: elapsed 0.25 with lifetime 1 gives 0.25, and elapsed
				// past the lifetime clamps to 1.
				float num3 = Math.Min(1f, elapsed / Math.Max(0.01f, command.lifetime));
				if (image == null || image.image == null || string.IsNullOrEmpty(command.actionName))
				{
					return;
				}
				SpriteAction animationAction = image.FindAction(command.actionName);
				if (animationAction == null || animationAction.nodes.Count == 0)
				{
					return;
				}
				// delay is in milliseconds, so a delay of 100 gives 0.1 per frame, and num2 = 0.35
				// selects frame 3. Before the command's Time, num2 is negative, the index falls
				// below 0, and nothing is drawn.
				int num4 = (int)(num2 / ((float)animationAction.delay * 0.001f));
				if (num4 >= 0)
				{
					// Past the last frame, a looping action wraps around (index 7 of 5 frames
					// becomes 2), while any other action holds its final frame.
					if (num4 >= animationAction.nodes.Count)
					{
						if (animationAction.loop)
						{
							num4 %= animationAction.nodes.Count;
						}
						else
						{
							num4 = animationAction.nodes.Count - 1;
						}
					}
					if (!(elapsed >= (float)command.lifetime))
					{
						// Gravity changes the velocity before the velocity moves the position, and
						// both scale by the frame step, so motion does not depend on the repaint
						// rate.
						velocity.X += (float)((double)command.gravityX * num);
						velocity.Y += (float)((double)command.gravityY * num);
						position.X += (float)(velocity.X * direction.X * num);
						position.Y += (float)(velocity.Y * direction.Y * num);
						SpriteActionCell animationNode = animationAction.nodes[num4];
						// Linear blend from the start scale to the end scale, using the same
						// progress as the colour.
						scale.X = (command.endScaleX - command.startScaleX) * num3 + command.startScaleX;
						scale.Y = (command.endScaleY - command.startScaleY) * num3 + command.startScaleY;
						// The diagonal matrix multiplies red, green, blue and alpha by their
						// blended factors, tinting and fading the sprite; the fifth row keeps the
						// matrix affine.
						ColorMatrix newColorMatrix = new ColorMatrix(new float[5][]
						{
							new float[5]
							{
								(endColorChannels[0] - startColorChannels[0]) * num3 + startColorChannels[0],
								0f,
								0f,
								0f,
								0f
							},
							new float[5]
							{
								0f,
								(endColorChannels[1] - startColorChannels[1]) * num3 + startColorChannels[1],
								0f,
								0f,
								0f
							},
							new float[5]
							{
								0f,
								0f,
								(endColorChannels[2] - startColorChannels[2]) * num3 + startColorChannels[2],
								0f,
								0f
							},
							new float[5]
							{
								0f,
								0f,
								0f,
								(endColorChannels[3] - startColorChannels[3]) * num3 + startColorChannels[3],
								0f
							},
							new float[5]
							{
								0f,
								0f,
								0f,
								0f,
								1f
							}
						});
						ImageAttributes imageAttributes = new ImageAttributes();
						imageAttributes.SetColorMatrix(newColorMatrix);
						// The sprite cell is centred on position. Example: a width of 32 at scale
						// 2 places the left edge 32 pixels left of position.X.
						float x = position.X - (float)animationNode.width * scale.X / 2f;
						float y = position.Y - (float)animationNode.height * scale.Y / 2f;
						Rectangle destRect = new Rectangle((int)x, (int)y, (int)((float)animationNode.width * scale.X), (int)((float)animationNode.height * scale.Y));
						g.DrawImage(image.image, destRect, animationNode.x, animationNode.y, animationNode.width, animationNode.height, GraphicsUnit.Pixel, imageAttributes);
						if (collision)
						{
							// The collision circle follows the scaled offsets, with the Y offset
							// subtracted like the start offset. It is drawn from its top-left
							// corner, so radius 16 at scale 1 gives a 32-pixel ellipse.
							int x2 = (int)(position.X + (float)command.collisionOffsetX * scale.X - command.collisionRadius * scale.X);
							int y2 = (int)(position.Y - (float)command.collisionOffsetY * scale.Y - command.collisionRadius * scale.Y);
							g.FillEllipse(DatabaseDialog.ShadowBrush, x2, y2, command.collisionRadius * 2f * scale.X, command.collisionRadius * 2f * scale.Y);
						}
					}
				}
			}
		}

		/// <summary>
		/// Event handlers for the animation tab. An edit here mostly ends with BindEditor(false)
		/// followed by OnFieldChanged(null, null).
		/// </summary>
		private sealed class DialogHandlers
		{
			public DatabaseDialog owner;

			/// <summary>
			/// Only its Count is read, by OnSetMaximumRequested, as the starting value of the
			/// prompt.
			/// </summary>
			public IEnumerable<NameData<Animation>> namedAnimations;

			internal void OnFormClosing(object sender, FormClosingEventArgs e)
			{
				owner.ResetPreview();
			}

			internal void OnAnimationPasted(int index, IExtensible value)
			{
				// The pasted value replaces the slot at index; a value that is not an Animation
				// leaves null there.
				owner.projectData.animations[index] = value as Animation;
				owner.BindEditor(false);
			}

			/// <summary>
			/// The preview is stopped and the grid cleared before rebinding. The grid is then
			/// rebuilt from the current selection, or left empty and disabled when no command is
			/// selected.
			/// </summary>
			internal void OnSelectionRefresh(object sender, EventArgs e)
			{
				owner.ResetPreview();
				owner.propertyGrid.SelectedObject = null;
				owner.BindEditor(false);
				if (owner.previewWindow != null)
				{
					owner.previewWindow.Stop2();
				}
				var selectedItems = owner.commandList.SelectedItems;
				owner.propertyGrid.SelectedObject = selectedItems.Count > 0 && ((ListControl)owner.animationList).SelectedValue is Animation thisTGameAnimation ? new TGameAnimationCommandWrapper(owner.projectData, thisTGameAnimation, selectedItems[0].Tag as AnimationCommand) : null;
				((Control)owner.propertyGrid).Enabled = owner.commandList.SelectedIndices.Count > 0;
			}

			internal void OnGotoRequested(object sender, EventArgs e)
			{
				// Any negative result from the goto dialog leaves the current selection alone.
				var num = new DatabaseGotoDialog().ChooseIndex(owner.projectData.animations.Select(animation => new NameData<Animation>(animation.Name, animation)));
				if (num >= 0)
				{
					((ListControl)owner.animationList).SelectedIndex = num;
				}
			}

			internal void OnSetMaximumRequested(object sender, EventArgs e)
			{
				var num = namedAnimations.Count();
				// The prompt bounds the new count to between 1 and 2048.
				if (EditorState.PromptInt(Strings.SetMaximum, ref num, 1, 2048) == DialogResult.OK)
				{
					Helpers.Resize(owner.projectData.animations, num);
					owner.BindEditor(false);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnAddCommandRequested(object sender, EventArgs e)
			{
				if (((ListControl)owner.animationList).SelectedValue is Animation thisTGameAnimation)
				{
					// New commands start opaque white at scale 1, with a lifetime of 1, a
					// collisionAnimationID of -1 and a collision radius of 16.
					AnimationCommand tGameAnimationCommand = new AnimationCommand
					{
						startColor = uint.MaxValue,
						endColor = uint.MaxValue,
						startScaleX = 1f,
						startScaleY = 1f,
						endScaleX = 1f,
						endScaleY = 1f,
						lifetime = 1f,
						collisionAnimationID = -1,
						collisionRadius = 16f
					};
					thisTGameAnimation.commands.Add(tGameAnimationCommand);
					owner.propertyGrid.SelectedObject = new TGameAnimationCommandWrapper(owner.projectData, thisTGameAnimation, tGameAnimationCommand);
				}
				owner.BindEditor(false);
				owner.OnFieldChanged(null, null);
			}

			internal void OnRemoveCommandRequested(object sender, EventArgs e)
			{
				var selectedItems = owner.commandList.SelectedItems;
				if (((ListControl)owner.animationList).SelectedValue is Animation tGameAnimation && selectedItems.Count > 0)
				{
					// Only the first selected command is removed.
					tGameAnimation.commands.Remove(selectedItems[0].Tag as AnimationCommand);
					owner.BindEditor(false);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnDuplicateCommandRequested(object sender, EventArgs e)
			{
				var selectedItems = owner.commandList.SelectedItems;
				if (((ListControl)owner.animationList).SelectedValue is Animation tGameAnimation && selectedItems.Count > 0)
				{
					// The copy is deep-cloned so that editing it cannot change the original. It is
					// appended and then made the only selection.
					tGameAnimation.commands.Add(Helpers.DeepCloneMessage(selectedItems[0].Tag as AnimationCommand));
					owner.BindEditor(false);
					owner.commandList.SelectedItems.Clear();
					owner.commandList.SelectedIndices.Add(tGameAnimation.commands.Count - 1);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnPlayRequested(object sender, EventArgs e)
			{
				// The button toggles: while a preview timer exists, pressing it stops the preview
				// instead of starting one.
				if (owner.previewTimer != null)
				{
					owner.ResetPreview();
					if (owner.previewWindow != null)
					{
						owner.previewWindow.Stop2();
					}

					return;
				}

				owner.pendingIds.Clear();
				var thisTGameAnimation = ((ListControl)owner.animationList).SelectedValue as Animation;
				// One id per command, TickCount plus the command index, so ids within a single run
				// are distinct.
				for (var i = 0; i < thisTGameAnimation.commands.Count; i++)
				{
					owner.pendingIds.Add(Environment.TickCount + i);
				}

				owner.commandAnimators.Clear();
				// DateTime ticks are 100 ns each, so dividing by 10000 gives milliseconds.
				owner.startTicks = DateTime.Now.Ticks / 10000;
				owner.previewTimer = new Timer();
				// The 10 ms timer only invalidates the canvas; drawing happens in the canvas paint
				// code.
				owner.previewTimer.Interval = 10;
				owner.previewTimer.Tick += OnPlayTick;
				owner.previewTimer.Start();
				((Control)owner.applyButton2).Text = Strings.Pause;
				if (owner.previewWindow != null)
				{
					owner.previewWindow.Play(owner.startTicks, owner.pendingIds);
				}
			}

			internal void OnPlayTick(object sender, EventArgs e)
			{
				((Control)owner.previewCanvas).Invalidate();
			}

			internal void OnCommandSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
			{
				var selectedItems = owner.commandList.SelectedItems;
				var thisTGameAnimation = ((ListControl)owner.animationList).SelectedValue as Animation;
				((Control)owner.propertyGrid).Enabled = owner.commandList.SelectedIndices.Count > 0;
				owner.propertyGrid.SelectedObject = selectedItems.Count > 0 && thisTGameAnimation != null ? new TGameAnimationCommandWrapper(owner.projectData, thisTGameAnimation, selectedItems[0].Tag as AnimationCommand) : null;
			}

			internal void OnCommandKeyDown(object sender, KeyEventArgs e)
			{
				var selectedItems = owner.commandList.SelectedItems;
				// Delete removes the first selected command, as the remove button does.
				if (((ListControl)owner.animationList).SelectedValue is Animation tGameAnimation && e.KeyCode == Keys.Delete && tGameAnimation != null && owner.commandList.SelectedItems.Count > 0)
				{
					var thisTGameAnimationCommand = owner.commandList.SelectedItems[0].Tag as AnimationCommand;
					tGameAnimation.commands.Remove(thisTGameAnimationCommand);
					owner.BindEditor(false);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnChooseImageRequested(object sender, EventArgs e)
			{
				if (!(((ListControl)owner.animationList).SelectedValue is Animation tGameAnimation))
				{
					return;
				}

				var resourceManagerDialog = new ResourceManagerDialog(true, StringTable.oxo(), tGameAnimation.imageID);
				if (resourceManagerDialog.ShowDialog() == DialogResult.OK)
				{
					// PickedId is read from ResourceManagerDialog itself, not from the instance.
					tGameAnimation.imageID = ResourceManagerDialog.PickedId;
					owner.BindEditor(false);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnPropertyChanged(object sender, PropertyValueChangedEventArgs e)
			{
				owner.BindEditor(false);
				owner.OnFieldChanged(null, null);
			}
		}

		/// <summary>
		/// Decides property visibility by reflection. The property must be a bool on
		/// target.commandFlags, or the cast throws.
		/// </summary>
		private sealed class CommandEditContext
		{
			public AnimationCommandForm target;

			/// <summary>
			/// property.GetValue reads the named flag from commandFlags on the AnimationCommandForm
			/// held in target.
			/// </summary>
			internal bool IsVisibleProperty(PropertyInfo property)
			{
				return (bool)property.GetValue(target.commandFlags);
			}
		}

		/// <summary>
		/// Event handlers for the character tab, each reloading the list through
		/// LoadCharacters(false).
		/// </summary>
		private sealed class CharacterHandlers
		{
			public DatabaseDialog owner;

			public GameCharacter selectedCharacter;

			internal void OnCharacterPasted(int index, IExtensible value)
			{
				owner.projectData.characters[index] = value as GameCharacter;
				owner.LoadCharacters(false);
			}

			internal void OnCharacterRefresh(object sender, EventArgs e)
			{
				owner.LoadCharacters(false);
			}

			internal void OnCharacterGotoRequested(object sender, EventArgs e)
			{
				var num = new DatabaseGotoDialog().ChooseIndex(owner.projectData.characters.Select(character => new NameData<GameCharacter>(character.name, character)));
				if (num >= 0)
				{
					((ListControl)owner.characterList).SelectedIndex = num;
				}
			}

			internal void OnCharacterSetMaximumRequested(object sender, EventArgs e)
			{
				var num = owner.projectData.characters.Count;
				if (EditorState.PromptInt(Strings.SetMaximum, ref num, 1, 65535) == DialogResult.OK)
				{
					((ListControl)owner.characterList).DataSource = null;
					Helpers.Resize(owner.projectData.characters, num);
					owner.LoadCharacters(false);
					owner.OnFieldChanged(null, null);
				}
			}

			internal void OnChooseFootstepSoundRequested(object sender, EventArgs e)
			{
				selectedCharacter = ((ListControl)owner.characterList).SelectedValue as GameCharacter;
				if (selectedCharacter == null)
				{
					return;
				}

				var setSoundDialog = new SetSoundDialog();
				// A null result means no sound was picked and the character is left unchanged;
				// otherwise Key is the chosen sound id.
				var nullable = setSoundDialog.PickSound(StringTable.nxe(), selectedCharacter.footstepSoundID, 1f, true);
				if (nullable.HasValue)
				{
					selectedCharacter.footstepSoundID = nullable.Value.Key;
					owner.LoadCharacters(false);
					owner.OnFieldChanged(null, null);
				}
			}
		}

		private sealed partial class ItemListHandlers
		{
			public DatabaseDialog dialog;

			public GameMonster selectedMonster;

			internal void OnDropItemsRefresh(object sender, EventArgs e)
			{
				((Control)dialog.MonsterImagePreview).Invalidate();
			}

			/// <summary>
			/// Passing null asks the drop dialog for a new item; a null result means cancel.
			/// </summary>
			internal void AddDropItem()
			{
				DropItem tGameItemDrop = null;
				tGameItemDrop = new DatabaseDialog_AddDropItem().ShowDropItemDialog(tGameItemDrop);
				if (tGameItemDrop != null)
				{
					var thisTGameMonster = (GameMonster)((ListControl)dialog.MonsterList).SelectedValue;
					if (thisTGameMonster != null)
					{
						Helpers.AddIfMissing(thisTGameMonster.dropItems, tGameItemDrop);
					}
					dialog.RefreshMonsters(false);
				}
			}

			/// <summary>
			/// Edits start from the first selected drop item. The method returns false only when
			/// SelectedItems is null, and returns true even if the dialog is cancelled.
			/// </summary>
			internal bool TryAddDropItemFromSelection()
			{
				var selectedItems = dialog.MonsterDropList.SelectedItems;
				if (selectedItems == null)
				{
					return false;
				}

				DropItem tGameItemDrop = selectedItems.Count > 0 ? selectedItems[0].Tag as DropItem : null;
				tGameItemDrop = new DatabaseDialog_AddDropItem().ShowDropItemDialog(tGameItemDrop);
				if (tGameItemDrop != null)
				{
					var thisTGameMonster = (GameMonster)((ListControl)dialog.MonsterList).SelectedValue;
					if (thisTGameMonster != null)
					{
						Helpers.AddIfMissing(thisTGameMonster.dropItems, tGameItemDrop);
					}
					dialog.RefreshMonsters(false);
				}
				return true;
			}

			internal void CutDropItems()
			{
				var thisTGameMonster = (GameMonster)((ListControl)dialog.MonsterList).SelectedValue;
				// A throwaway GameMonster carries the drop items to the clipboard. PasteDropItems
				// reads the same format key back.
				var clipboardMonster = new GameMonster();
				foreach (ListViewItem selectedItem in dialog.MonsterDropList.SelectedItems)
				{
					var tGameItemDrop = selectedItem.Tag as DropItem;
					if (tGameItemDrop != null)
					{
						clipboardMonster.dropItems.Add(tGameItemDrop);
						// Items go to the clipboard even when no monster is selected; with no
						// monster, nothing is removed.
						thisTGameMonster?.dropItems.Remove(tGameItemDrop);
					}
				}

				dialog.RefreshMonsters(false);
				Clipboard.SetData("Creator.TGameMonster.ItemDrop[]", Helpers.SerializeToBase64(clipboardMonster, false));
			}

			internal void CopyDropItems()
			{
				var tGameMonster = new GameMonster();
				foreach (ListViewItem selectedItem in dialog.MonsterDropList.SelectedItems)
				{
					if (selectedItem.Tag is DropItem tGameItemDrop)
					{
						tGameMonster.dropItems.Add(tGameItemDrop);
					}
				}

				Clipboard.SetData("Creator.TGameMonster.ItemDrop[]", Helpers.SerializeToBase64(tGameMonster, false));
			}

			internal void RemoveDropItems()
			{
				var thisTGameMonster = (GameMonster)((ListControl)dialog.MonsterList).SelectedValue;
				if (thisTGameMonster == null)
				{
					return;
				}

				foreach (ListViewItem selectedItem in dialog.MonsterDropList.SelectedItems)
				{
					if (selectedItem.Tag is DropItem tGameItemDrop)
					{
						thisTGameMonster.dropItems.Remove(tGameItemDrop);
					}
				}

				dialog.RefreshMonsters(false);
			}

			internal void PasteDropItems()
			{
				var thisTGameMonster = (GameMonster)((ListControl)dialog.MonsterList).SelectedValue;
				if (thisTGameMonster == null)
				{
					return;
				}

				try
				{
					// Any exception while reading, deserializing or inserting is swallowed, so a
					// bad clipboard leaves the list as it was.
					var tGameMonster = Helpers.DeserializeFromBase64<GameMonster>((string)Clipboard.GetData("Creator.TGameMonster.ItemDrop[]"), false);
					if (tGameMonster == null)
					{
						return;
					}

					var num = 0;
					// Pasted items go in at the first selected index, or at the end. Appending 3
					// items to 5 existing ones gives num = 7, and the last pasted item is then
					// selected.
					if (dialog.MonsterDropList.SelectedIndices.Count > 0)
					{
						num = dialog.MonsterDropList.SelectedIndices[0];
						thisTGameMonster.dropItems.InsertRange(num, tGameMonster.dropItems);
					}
					else
					{
						thisTGameMonster.dropItems.AddRange(tGameMonster.dropItems);
						num = thisTGameMonster.dropItems.Count - 1;
					}

					dialog.RefreshMonsters(false);
					dialog.MonsterDropList.SelectedIndices.Clear();
					dialog.MonsterDropList.SelectedIndices.Add(num);
					return;
				}
				catch { }
			}

			internal void OnMonsterRefresh(object sender, EventArgs e)
			{
				dialog.RefreshMonsters(false);
			}

			internal void OnMonsterPasted(int index, IExtensible value)
			{
				dialog.projectData.monsters[index] = value as GameMonster;
				dialog.RefreshMonsters(false);
			}

			internal void OnMonsterGotoRequested(object sender, EventArgs e)
			{
				var num = new DatabaseGotoDialog().ChooseIndex(dialog.projectData.monsters.Select(monster => new NameData<GameMonster>(monster.name, monster)));
				if (num >= 0)
				{
					((ListControl)dialog.MonsterList).SelectedIndex = num;
				}
			}

			internal void OnMonsterSetMaximumRequested(object sender, EventArgs e)
			{
				var num = dialog.projectData.monsters.Count;
				// The prompt bounds the new count to between 1 and 65535.
				if (EditorState.PromptInt(Strings.SetMaximum, ref num, 1, 65535) == DialogResult.OK)
				{
					Helpers.Resize(dialog.projectData.monsters, num);
					dialog.RefreshMonsters(false);
					dialog.OnFieldChanged(null, null);
				}
			}

			internal void OnChooseMonsterImageRequested(object sender, EventArgs e)
			{
				selectedMonster = ((ListControl)dialog.MonsterList).SelectedValue as GameMonster;
				if (selectedMonster == null)
				{
					return;
				}

				var resourceManagerDialog = new ResourceManagerDialog(true, StringTable.pxh(), selectedMonster.imageID);
				if (resourceManagerDialog.ShowDialog() == DialogResult.OK)
				{
					selectedMonster.imageID = ResourceManagerDialog.PickedId;
					dialog.RefreshMonsters(false);
				}
			}
		}

		private void OnCanvasMouseMove(object sender, MouseEventArgs e)
		{
			// Maps the pointer to a 32-pixel cell, with the row offset by the scroll position.
			// Example: e.Y = 70 with scrollBar.Value 3 gives row 2 + 3 = 5.
			cursorCell = new Point(e.X / 32, e.Y / 32 + scrollBar.Value);
			// Dragging edits cells only while optionalUintValue holds a value and a button is
			// down; mouse-down clears that value.
			if (optionalUintValue.HasValue && e.Button != MouseButtons.None)
			{
				ApplyCellEdit(e.Button, true);
			}
			canvas.Invalidate();
		}

		private void OnCanvasMouseDownReset(object sender, MouseEventArgs e)
		{
			optionalUintValue = null;
		}

		private void OnCanvasMouseUp(object sender, MouseEventArgs e)
		{
			// Releasing the button applies one more edit with the drag flag false.
			ApplyCellEdit(e.Button, false);
			canvas.Invalidate();
		}

		private void OnCanvasMouseLeave(object sender, EventArgs e)
		{
			// (-1, -1) marks that no cell is under the pointer.
			cursorCell = new Point(-1, -1);
			canvas.Invalidate();
		}
	}
}
