/*
 * Timed effect on a unit, built from the game's buff table entry for its data id and registered as
 * a listener on the target. Tick accumulates frame time: each second or more is charged against
 * the remaining duration, and the buff expires at zero. Each tickTime interval evaluates the
 * damage formula through the script manager with attacker and target bound, then applies the
 * result as damage, mana loss, healing or mana gain. The duration methods keep the remaining
 * seconds and the absolute untilAt time in step.
 */
using System;
using Commons;
using Commons.Server.Scripts;
using Core;
using GameData;
using Localization;
using MoonSharp.Interpreter;

namespace Game
{
	public class Buff : SolsavikEventListener
	{
		public int level
		{
			get
			{
				return levelValue;
			}
			private set
			{
				levelValue = value;
			}
		}

		public Unit unit
		{
			get
			{
				return unitValue;
			}
			private set
			{
				unitValue = value;
			}
		}

		public WeakReference attackunit
		{
			get
			{
				return attackunitValue;
			}
			private set
			{
				attackunitValue = value;
			}
		}

		public int dataID
		{
			get
			{
				return dataIDValue;
			}
			private set
			{
				dataIDValue = value;
			}
		}

		public GameBuff data
		{
			get
			{
				return dataValue;
			}
			private set
			{
				dataValue = value;
			}
		}

		public double untilAt
		{
			get
			{
				return untilAtValue;
			}
			private set
			{
				untilAtValue = value;
			}
		}

		public bool infinite
		{
			get
			{
				return infiniteValue;
			}
			private set
			{
				infiniteValue = value;
			}
		}

		public long casterID
		{
			get
			{
				return casterIDValue;
			}
			private set
			{
				casterIDValue = value;
			}
		}

		public Buff(GameInstance game, Unit target, int buffDataID, int buffLevel, long caster, Unit attacker)
		{
			this.unit = target;
			this.dataID = buffDataID;
			this.data = Helpers.GetAtOrDefault<GameBuff>(game.data.buffs, buffDataID, null);
			this.level = buffLevel;
			this.casterID = caster;
			// The attacker is held weakly, so the buff does not keep it alive; by tick time it may
			// have been collected.
			this.attackunit = new WeakReference(attacker);
			this.ScriptBuff = new ScriptUnitBuff(game.scriptManager, this);
			if (this.data != null)
			{
				this.remaining = this.data.debuffTime;
				this.untilAt = Helpers.UnixTimeNow() + (double)this.remaining;
				this.infinite = false;
			}
			else
			{
				// With no table entry the duration is zero and the expiry time is now.
				this.remaining = 0f;
				this.untilAt = Helpers.UnixTimeNow();
				this.infinite = false;
			}
			target.AddListener(this);
		}

		public void ApplyEffect()
		{
			// Applies data.traits to the unit's current and base stats, so data must not be null
			// here.
			Unit.ApplyTraits(this.unit.Context, this.unit, this.data.traits, null, this.unit.GetStats(), this.unit.GetBaseStats(), null, null, false, null);
		}

		public void Expire()
		{
			// Removal goes by data id on the unit, and the listener registered in the constructor
			// is removed as well.
			this.unit.RemoveBuff(this.dataID, true);
			this.unit.RemoveListener(this);
		}

		public void Tick(float deltaTime)
		{
			this.secondTimer += deltaTime;
			// Example: three frames of 0.4 s reach 1.2, so 1.2 s is charged and the timer restarts
			// at 0.
			if (this.secondTimer >= 1f)
			{
				this.ElapseSeconds(this.secondTimer);
				this.secondTimer = 0f;
			}
			this.tickTimer += deltaTime;
			if (this.tickTimer >= this.data.tickTime)
			{
				// Reset to 0 rather than reduced by tickTime, so any overshoot past the interval
				// is dropped.
				this.tickTimer = 0f;
				if (this.data.damageType != 0)
				{
					if (!string.IsNullOrEmpty(this.data.damageFormula))
					{
						Table table = this.unit.field.room.scriptManager.CreateTable();
						try
						{
							// Null if the attacker has been collected; the script then receives
							// null for it.
							Unit attacker = ((this.attackunit != null) ? (this.attackunit.Target as Unit) : null);
							table[StringTable.pvu()] = ((attacker != null) ? attacker.ScriptUnit : null);
							table[StringTable.pvv()] = this.unit.ScriptUnit;
							double amount = this.unit.Context.scriptManager.DoStringToNumber(StringTable.GetString166() + this.data.damageFormula, table);
							// Types 1 to 4 mean damage, mana loss, healing and mana gain. Any
							// other nonzero type evaluates the formula but applies nothing. The
							// result is truncated to long.
							switch (this.data.damageType)
							{
							case 1:
								this.unit.TakeDamage(attacker, (long)amount, this.dataID, false, true, -1);
								break;
							case 2:
								this.unit.AddMana(-(long)amount, true);
								break;
							case 3:
								this.unit.AddHealth((long)amount, true);
								break;
							case 4:
								this.unit.AddMana((long)amount, true);
								break;
							}
						}
						finally
						{
							// The pooled table is returned even if the formula throws.
							this.unit.Context.scriptManager.ReturnTable(table);
						}
					}
				}
			}
		}

		public GameData.Buff CreateState()
		{
			return new GameData.Buff
			{
				dataID = this.dataID,
				untilAt = (uint)this.untilAt
			};
		}

		private void ElapseSeconds(float seconds)
		{
			// Infinite buffs skip the countdown entirely.
			if (!this.infinite)
			{
				this.remaining -= seconds;
				if (this.remaining <= 0f)
				{
					this.Expire();
				}
			}
		}

		public void Refresh(int newLevel)
		{
			if (this.data == null)
			{
				return;
			}
			this.remaining = this.data.debuffTime;
			this.untilAt = Helpers.UnixTimeNow() + (double)this.remaining;
			// The duration restarts at the full debuffTime, but the level never drops: Refresh(2)
			// on a level 3 buff keeps 3.
			this.level = Math.Max(this.level, newLevel);
		}

		public void ExtendDuration(float seconds)
		{
			this.remaining += seconds;
			// Both values shift by the same amount, so a negative value shortens the buff.
			this.untilAt += (double)seconds;
		}

		public void ResetDuration(float seconds)
		{
			this.remaining = seconds;
			this.untilAt = Helpers.UnixTimeNow() + (double)this.remaining;
		}

		public void SetExpiryTime(double time)
		{
			// A time already past gives a negative remainder, so the buff expires at the next
			// whole-second check.
			this.remaining = (float)(time - Helpers.UnixTimeNow());
			this.untilAt = time;
		}

		public long ResolveAmount(Unit target, long amount)
		{
			return amount;
		}

		public void HandleEvent(GameEvent gameEvent)
		{
		}

		public readonly ScriptUnitBuff ScriptBuff;

		private int levelValue;

		private Unit unitValue;

		private WeakReference attackunitValue;

		private int dataIDValue;

		private GameBuff dataValue;

		private double untilAtValue;

		/// <summary>
		/// Seconds left, charged in batches of one second or more from Tick.
		/// </summary>
		private float remaining;

		private float secondTimer;

		private float tickTimer;

		private bool infiniteValue;

		private long casterIDValue;
	}
}
