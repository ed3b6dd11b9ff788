/*
 * Wraps a GameData.MapEvent as an NPC unit on a map, turning its data into name, image, speeds and
 * collision at construction. Each trigger path (action button or touch in CanBeAttackedBy,
 * OnPlayerEnter, RunParallelPage) first calls FindActivePage, which scans the pages in order
 * through CheckConditions and takes the first match. It then hands that page's commands to a unit
 * or to a room runner. Update drives random or player-following movement on a countdown.
 * currentSwitchCommand tracks the one parallel runner and is cleared on completion or when the
 * event leaves its field.
 */
using System;
using System.Collections.Generic;
using Core;
using GameData;
using MoonSharp.Interpreter;
using System.Drawing;
using Game;
using Game.Pets;
using Localization;
using network;
using Unit = Game.Unit;

namespace Actions
{
    public class MapEvent : Unit
    {
        public GameData.MapEvent tevent
        {
            get { return eventData; }
        }

        private GameData.MapEvent eventData;
        private EventRunner currentSwitchCommand;
        private float moveCountdown;

        /// <summary>
        /// Every enabled condition must hold, and disabled ones are skipped. Switch, variable and
        /// self-switch checks read the source unit, so a null source fails any of them, while the
        /// world switch reads this event's own field. Example: conditionSwitch1Value 3 against a
        /// custom value of 2 returns false.
        /// </summary>
        public bool CheckConditions(MapEventPage page, Unit source)
        {
            if (page.conditionSwitch1)
            {
                if (source == null || source.GetCustomValue(page.conditionSwitch1ID) < page.conditionSwitch1Value)
                    return false;
            }

            if (page.conditionSwitch2)
            {
                if (source == null || source.field == null || source.field.GetVariable(page.conditionSwitch2ID) < page.conditionSwitch2Value)
                    return false;
            }

            if (page.conditionSelfSwitch)
            {
                if (source == null || !source.TryCheckCondition(eventData.id, page.conditionSelfSwitchID))
                    return false;
            }

            if (page.conditionWorldSwitch1)
            {
                if (field == null || field.room.GetWorldVariable(page.conditionWorldSwitch1ID) < page.conditionWorldSwitch1Value)
                    return false;
            }

            return true;
        }

        public MapEventPage FindActivePage(Unit source)
        {
            // Pages are tested in the order Helpers.apu yields them, and the first one passing
            // CheckConditions wins, so later pages are reached only when earlier ones fail; null
            // means no page applies.
            foreach (var page in Helpers.apu<MapEventPage>((IList<MapEventPage>)eventData.pages))
            {
                if (CheckConditions(page, source))
                    return page;
            }

            return null;
        }


        public MapEvent(GameInstance p, GameData.MapEvent m) : base(UnitKind.NPC, p)
        {
            this.eventData = m;
            this.Name = m.name.Replace(StringTable.GetString41(), StringTable.GetString33());
            this.ImageId = eventData.imageID;
            this.Health = this.maxHP = 0;
            this.autoMoveEnabled = true;
            this.FixDirection = m.fixedDirection;
            this.WalkAction = m.walkAction;
            this.IdleAction = m.idleAction;

            this.ImagePart = Helpers.GetSourceRectangle(m);
            this.nameColor = 0xFF00FF00;

            if (eventData.moveStyle == 3 && eventData.customMovePath != null)
            {
                this.ApplyMoveCommand(eventData.customMovePath);
            }

            if (m.collision)
            {
                this.CollisionTag = 1u;
            }

            MoveSpeed = GetSpawnSpacing(eventData.moveSpeed);
            ActionSpeed = GetSpeedScale(eventData.moveFrequency);
        }

        public override void DetachFromField(MapInstance oldField)
        {
            base.DetachFromField(oldField);
            // Stops a parallel runner started by RunParallelPage so it does not keep running after
            // the event leaves the field.
            currentSwitchCommand?.ResetState();
            currentSwitchCommand = null;
        }

        public override GameData.Unit ToSnapshot(uint code = 0)
        {
            var result = base.ToSnapshot(code);
            result.enableTouch = tevent.enableTouch;
            result.startCondition = tevent.startCondition;
            return result;
        }

        /// <summary>
        /// Returns true only when a page was handed to trigger.HandleAction. With the action
        /// button, only start condition 0 fires. Without it, a PlayerCharacter fires condition 2
        /// and a MapEvent fires condition 3. Example: a player touching a condition-0 event gets
        /// false.
        /// </summary>
        public override bool CanBeAttackedBy(Unit trigger, bool actionButton)
        {
            if (eventData == null)
                return false;

            var page = this.FindActivePage(trigger);

            if (page == null)
                return false;

            if (eventData.startCondition == 0 && actionButton)
            {
                trigger.HandleAction(page, this, false);
            }
            else if (!actionButton)
            {
                if (trigger is PlayerCharacter && eventData.startCondition == 2)
                {
                    trigger.HandleAction(page, this, false);
                }
                else if (trigger is MapEvent && eventData.startCondition == 3)
                {
                    trigger.HandleAction(page, this, false);
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
            return true;
        }

        public void NotifySelfSwitch(PlayerCharacter source, int page, bool auto)
        {
            if (source != null)
                source.OnCustomEvent(eventData.id, page, auto);
        }

        public void OnPlayerEnter(MapInstance field, PlayerCharacter source)
        {
            if (eventData.startCondition == 1)
            {
                var page = this.FindActivePage(source);

                if (page != null)
                    source.HandleAction(page, this, true);
            }
        }

        public void RunParallelPage(MapInstance room)
        {
            if (eventData.startCondition == 6)
            {
                var page = this.FindActivePage(null);
                if (page != null)
                {
                    // The lock serialises replacing the runner; any previous runner is reset
                    // before the new one is stored.
                    lock (this)
                    {
                        currentSwitchCommand?.ResetState();
                        currentSwitchCommand = room.AddEffect(room.room, room, null, page.commands, this, null);
                        // The callback clears the field only if it still holds this runner, so an
                        // old runner finishing cannot clear a newer one; it is queued before Start
                        // is called.
                        currentSwitchCommand.QueueCompletion(delegate(EventRunner e)
                        {
                            if (currentSwitchCommand == e)
                                currentSwitchCommand = null;

                            room.RemoveEffect(e);
                        });
                        currentSwitchCommand.Start();
                    }
                }
            }
        }

        public override void Update(float delta)
        {
            base.Update(delta);

            moveCountdown -= delta;
            // While a move is in progress (targetTile set), the countdown stays negative, so the
            // move is retried on the next update; only styles 1 and 2 reset it to ActionSpeed.
            if (moveCountdown < 0)
            {
                if (targetTile == null)
                    if (eventData.moveStyle == 1)
                    {
                        moveCountdown = this.ActionSpeed;
                        var op = Helpers.RandomIntAtLeast(0, 4);
                        Point initTile = this.tilePos;
                        Point newPos;
                        // op 0 steps +X, 1 steps -X, 2 steps +Y and any other value steps -Y, one
                        // tile from tilePos.
                        if (op == 0)
                            newPos = new Point(initTile.X + 1, initTile.Y);
                        else if (op == 1)
                            newPos = new Point(initTile.X - 1, initTile.Y);
                        else if (op == 2)
                            newPos = new Point(initTile.X, initTile.Y + 1);
                        else
                            newPos = new Point(initTile.X, initTile.Y - 1);

                        this.BeginPathTo(newPos);
                    }
                    else if (eventData.moveStyle == 2)
                    {
                        moveCountdown = this.ActionSpeed;
                        // Looks for the nearest player within 200 of Position and moves toward it;
                        // nothing happens if none is found.
                        var target = field.FindNearestUnit(Position, 200, UnitKind.Player, 0, this);
                        if (target != null)
                        {
                            this.TryMoveTo(target.Id, target.Position);
                        }
                    }
            }
        }
    }
}
