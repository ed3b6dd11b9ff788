/*
 * Runs one step of a scripted movement sequence on a game unit, driven by a keyed command record.
 * Apply reads the command's kind and either picks a neighbouring or absolute tile to walk to,
 * turns the unit, or performs a side action such as a wait, a broadcast, a script run or an
 * appearance change. Tick is then polled with elapsed time and reports whether the step is still
 * in progress. Apply must run before Tick, because Tick relies on the target tile and wait time
 * that Apply stores.
 */
using App.Sheets.Translation;
using Game;
using GameData;
using GameMessages;
using Localization;
using MoonSharp.Interpreter;
using ProtoBuf;
using System.Drawing;
using Unit = Game.Unit;

namespace Core {
    public class MovementCommand {
        /// <summary>
        /// Keyed record supplying the step's kind and its arguments; it is read on every Apply.
        /// </summary>
        private EventCommand command;
        /// <summary>
        /// Tile chosen by Apply for a walking step, or null when the step does not walk; Tick uses
        /// it to keep the step alive while the unit is moving.
        /// </summary>
        private Point? targetTile;
        /// <summary>
        /// Seconds left before Tick reports completion, counted down by Tick.
        /// </summary>
        private float? waitTime;
        private bool flag;
        private float value;

        public MovementCommand(EventCommand a, bool b, float c) {
            this.command = a;
            this.flag = b;
            this.value = c;
        }

        public void Apply(Unit a) {
            string obj = this.command[StringTable.GetString18()].AsString;
            int x = a.tilePos.X;
            int y = a.tilePos.Y;
            // Each Apply restarts these two values, so a reused step never carries over an old
            // target. The 0.01 default keeps non-walking steps alive only briefly after they act.
            this.waitTime = 0.01f;
            this.targetTile = null;
            if (obj == StringTable.GetString404()) {
                this.targetTile = new Point(x, y - 1);
            } else if (obj == StringTable.GetString405()) {
                this.targetTile = new Point(x, y + 1);
            } else if (obj == StringTable.GetString406()) {
                this.targetTile = new Point(x - 1, y);
            } else if (obj == StringTable.GetString407()) {
                this.targetTile = new Point(x + 1, y);
            } else if (obj == StringTable.GetString408()) {
                // Values 0, 1 and 2 pick x+1, x-1 and y+1; every other value falls to the final
                // else and steps to y-1.
                int rn = Helpers.RandomIntAtLeast(0, 4);
                if (rn == 0) {
                    this.targetTile = new Point(x + 1, y);
                } else if (rn == 1) {
                    this.targetTile = new Point(x - 1, y);
                } else if (rn == 2) {
                    this.targetTile = new Point(x, y + 1);
                } else {
                    this.targetTile = new Point(x, y - 1);
                }
            } else if (obj == StringTable.GetString409()) {
                // Steps one tile along the unit's facing, cast to int. For example, a facing of
                // (0,-1) from tile (5,5) targets (5,4).
                this.targetTile = new Point(x + (int)a.Direction.X, y + (int)a.Direction.Y);
                a.SendUnitUpdate(0u, true);
            } else if (obj == StringTable.GetString410()) {
                // Steps one tile against the facing without turning the unit, so it ends up moving
                // backwards.
                this.targetTile = new Point(x - (int)a.Direction.X, y - (int)a.Direction.Y);
            } else if (obj == StringTable.GetString411()) {
                // Absolute target taken from two command fields, with the second field negated
                // before it is used as Y.
                this.targetTile = new Point(this.command[StringTable.GetString216()].AsInt, -this.command[StringTable.GetString217()].AsInt);
            } else {
                // The branches below never walk: each returns early, so the MoveToTile call at the
                // end is skipped and only the short default wait applies.
                if (obj == StringTable.GetString412()) {
                    a.Direction = new PointF(0f, -1f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString413()) {
                    a.Direction = new PointF(-1f, 0f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString414()) {
                    a.Direction = new PointF(0f, 1f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString415()) {
                    a.Direction = new PointF(1f, 0f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString416()) {
                    a.Direction = Helpers.RotatePoint(a.Direction, 90f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString417()) {
                    a.Direction = Helpers.RotatePoint(a.Direction, -90f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString418()) {
                    a.Direction = Helpers.RotatePoint(a.Direction, 180f);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString419()) {
                    // A result of 0 turns the unit by 90, a result of 1 turns it by -90, and any
                    // other result leaves the rotation at 0, so the facing stays the same.
                    int rn = Helpers.RandomIntAtLeast(0, 2);

                    float num = 0f;

                    if (rn == 0) {
                        num = 90f;
                    } else if (rn == 1) {
                        num = -90f;
                    }
                    a.Direction = Helpers.RotatePoint(a.Direction, num);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString420()) {
                    // A result of 0 turns the unit by 90 and a result of 1 by 180; any other
                    // result turns it by 270.
                    int rn = Helpers.RandomIntAtLeast(0, 3);
                    float num = 0f;
                    if (rn == 0) {
                        num = 90f;
                    } else if (rn == 1) {
                        num = 180f;
                    } else {
                        num = 270f;
                    }
                    a.Direction = Helpers.RotatePoint(a.Direction, num);
                    a.SendUnitUpdate(0u, true);
                    return;
                } else if (obj == StringTable.GetString421()) {
                    if (this.command.HasKey(StringTable.GetString227())) {
                        // Replaces the default wait only when the duration key is present;
                        // otherwise the step ends after about 0.01 seconds.
                        this.waitTime = this.command[StringTable.GetString227()].AsFloat;
                    }
                    return;
                } else if (obj == StringTable.GetString422()) {
                    if (this.command.HasKey(StringTable.GetString423())) {
                        GotEventCommand fkVar = new GotEventCommand();
                        // Wraps a single map event command of type 45 that carries the command's
                        // string argument, then broadcasts it to everything on the unit's field.
                        var _extraData = new GameMapEventCommand {
                            type = 45
                        };
                        fkVar.commands.Add(Helpers.SetArg(_extraData, StringTable.GetString423(), this.command[StringTable.GetString423()].AsString));
                        a.@field.Broadcast(Packet.PacketType.GotEventCommand, (IExtensible)fkVar, null);
                    }
                    return;
                } else if (obj == StringTable.GetString167()) {
                    if (this.command.HasKey(StringTable.GetString167())) {
                        Table table = a.@field.room.scriptManager.CreateTable();
                        // The table is borrowed from the script manager. The finally block returns
                        // it even when DoString throws.
                        try {
                            table[StringTable.GetString164()] = a.ScriptUnit;
                            a.@field.room.scriptManager.DoString(this.command[StringTable.GetString167()].AsString, table);
                        } finally {
                            a.@field.room.scriptManager.ReturnTable(table);
                        }
                    }
                    return;
                } else if (obj == StringTable.GetString424()) {
                    a.RequestMovementSync();
                    return;
                } else if (obj == StringTable.GetString425()) {
                    if (this.command.HasKey(StringTable.GetString238())) {
                        a.ImageId = this.command[StringTable.GetString238()].AsString;
                        if (this.command.HasKey(StringTable.GetString426())) {
                            // Only the first rectangle key is checked, and the other three are
                            // read as ints alongside it. Without that key the image region is
                            // cleared.
                            a.ImagePart = new Rectangle?(new Rectangle(this.command[StringTable.GetString426()].AsInt, this.command[StringTable.GetString427()].AsInt, this.command[StringTable.GetString428()].AsInt, this.command[StringTable.GetString429()].AsInt));
                        } else {
                            a.ImagePart = null;
                        }
                        a.SendUnitUpdate(0u, false);
                    }
                    return;
                } else if (obj == StringTable.GetString430()) {
                    // The move speed is the GetSpawnSpacing result for the command's integer
                    // argument.
                    a.MoveSpeed = Unit.GetSpawnSpacing(this.command[StringTable.GetString53()].AsInt);
                    a.SendUnitUpdate(0u, false);
                    return;
                }
            }
            // If the move is refused, the wait is set to zero so that the next Tick ends the step
            // at once instead of waiting on a tile that will never be reached.
            if (this.targetTile != null && !a.MoveToTile(this.targetTile.Value, true, false, false)) {
                this.waitTime = 0;
            }
        }

        /// <summary>
        /// Returns true while the step is still running. While a walk target is set and the unit
        /// still has its own target tile, the step stays active. After that, b is subtracted from
        /// the wait each call. For example, a wait of 0.5 ticked by 0.2 becomes 0.3 (true), then
        /// 0.1 (true), then -0.1 (false).
        /// </summary>
        public bool Tick(Unit a, float b) {
            if (this.targetTile.HasValue) {
                if (a.targetTile != null) {
                    return true;
                }
            }
            if (this.waitTime != null) {
                this.waitTime = this.waitTime.Value - b;
                if (this.waitTime.Value > 0f) {
                    return true;
                }
            }
            // This is reached once the movement has finished and the wait has run out, or when no
            // wait was ever set.
            return false;
        }
    }
}
