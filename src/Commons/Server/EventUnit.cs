/*
 * Runs a map event placed as a unit: it picks the highest page whose conditions hold and starts
 * that page's commands when it is clicked, touched or entered automatically, and it moves itself
 * randomly or toward players. Field-level automatic pages run in a single interpreter owned by
 * this unit, which is destroyed when the unit leaves the field.
 */
using Dapper;
using DotNetty.Transport.Channels;
using MoonSharp.Interpreter;
using network;
using System;
using System.Drawing;

namespace Commons.Server
{
    public class EventUnit : MovableUnit
    {
        private TGameMapEvent _tevent;
        private EventInterpreter _autoEventInterpreter;
        private float _moveTimer;

        public TGameMapEvent tevent
        {
            get { return _tevent; }
        }

        /// <summary>
        /// Every enabled condition must hold, using a &gt;= threshold for variables; a null unit
        /// fails every condition except the world switch, which is read from this event's own
        /// field.
        /// </summary>
        public bool IsPageConditionTrue(TGameMapEventPage page, MovableUnit u)
        {
            if (page.conditionSwitch1)
            {
                if (u == null || u.GetVar(page.conditionSwitch1ID) < page.conditionSwitch1Value)
                    return false;
            }

            if (page.conditionSwitch2)
            {
                if (u == null || u.field == null || u.field.GetFieldVar(page.conditionSwitch2ID) < page.conditionSwitch2Value)
                    return false;
            }

            if (page.conditionSelfSwitch)
            {
                if (u == null || !u.GetSelfSwitch(_tevent.id, page.conditionSelfSwitchID))
                    return false;
            }

            if (page.conditionWorldSwitch1)
            {
                if (field == null || field.room.GetWorldVar(page.conditionWorldSwitch1ID) < page.conditionWorldSwitch1Value)
                    return false;
            }
            return true;
        }

        public TGameMapEventPage GetConditionTruePage(MovableUnit u)
        {
            // Scans from the last page back, so a later page whose conditions hold wins over an
            // earlier one.
            foreach (TGameMapEventPage page in _tevent.pages.FastReverse())
            {
                if (IsPageConditionTrue(page, u))
                    return page;
            }

            return null;
        }

        public EventUnit(Room room, TGameMapEvent tevent) :
            base(Type.EVENT, room)
        {
            this._tevent = tevent;
            name = tevent.name.Replace("\\n", "\n");
            imageID = this._tevent.imageID;
            hp = maxHP = 0;
            autoMoveEnabled = true;
            fixDirection = tevent.fixedDirection;
            walkAction = tevent.walkAction;
            idleAction = tevent.idleAction;
            imagePart = Utility.GetImagePartRect(tevent);
            nameColor = 0xFF00FF00;

            // Move style 3 follows the path stored with the event.
            if (this._tevent.moveStyle == 3)
            {
                if (this._tevent.customMovePath != null)
                    AddPaths(this._tevent.customMovePath);
            }

            if (tevent.collision)
                collisionTag = CollisionTag.SOLID_UNIT;

            moveSpeed = CalcUnitMoveSpeed(this._tevent.moveSpeed);
            moveFrequency = CalcUnitMoveFrequency(this._tevent.moveFrequency);
        }

        public override void HandleFieldLeft(Field field)
        {
            base.HandleFieldLeft(field);
            _autoEventInterpreter?.Destroy();
            _autoEventInterpreter = null;
        }

        public override TUnit GetTUnit(uint flags = 0)
        {
            TUnit result = base.GetTUnit(flags);
            result.enableTouch = tevent.enableTouch;
            result.startCondition = tevent.startCondition;
            return result;
        }

        /// <summary>
        /// Start conditions: 0 starts on a click, 2 on a touch by a player, 3 on a touch by another
        /// event; returns true only when a page was started.
        /// </summary>
        public override bool HandleTouched(MovableUnit sender, bool click)
        {
            if (_tevent == null)
                return false;

            var page = GetConditionTruePage(sender);
            if (page == null)
                return false;

            if (_tevent.startCondition == 0 && click == true)
                sender.StartEvent(page, this, false);
            else if (click == false)
            {
                if (sender is PlayerUnit && _tevent.startCondition == 2)
                    sender.StartEvent(page, this, false);
                else if (sender is EventUnit && _tevent.startCondition == 3)
                    sender.StartEvent(page, this, false);
                else
                    return false;
            }
            else
                return false;

            return true;
        }

        public void SetSelfSwitch(PlayerUnit unit, int id, bool value)
        {
            unit?.SetSelfSwitch(_tevent.id, id, value);
        }

        public void StartAutomaticEvents(Field field, PlayerUnit sender)
        {
            // Start condition 1 runs the page for a player, with the automatic flag set.
            if (_tevent.startCondition == 1)
            {
                var page = GetConditionTruePage(sender);
                if (page != null)
                    sender.StartEvent(page, this, true);
            }
        }

        public void StartMapAutomaticEvents(Field field)
        {
            // Start condition 6 runs once per field with no player, so only the world switch can
            // pass as a page condition.
            if (_tevent.startCondition != 6)
                return;

            var page = GetConditionTruePage(null);
            if (page == null)
                return;

            lock (this)
            {
                // Only one field-level interpreter per event: the previous one is destroyed before
                // a new one is made.
                _autoEventInterpreter?.Destroy();

                _autoEventInterpreter = field.CreateEventInterpreter(field.room, field, null, page.commands, this);
                _autoEventInterpreter.AddDestroyCallback((ei) =>
                {
                    // Clears the field only if it still points to this interpreter, so a newer one
                    // is not lost when an old one finishes.
                    if (_autoEventInterpreter == ei)
                        _autoEventInterpreter = null;

                    field.RemoveEventInterpreter(ei);
                });

                _autoEventInterpreter.Start();
            }
        }

        public override void Update(float dt)
        {
            base.Update(dt);

            _moveTimer -= dt;
            if (_moveTimer < 0)
            {
                if (targetTile == null)
                {
                    if (_tevent.moveStyle == 1) //Random Movement.
                    {
                        // Moves are paced by moveFrequency and are only chosen between tile moves.
                        _moveTimer = moveFrequency;
                        var next = Utility.RandomBetween(0, 4);
                        Point d = tilePos;
                        Point e;
                        if (next == 0)
                            e = new Point(d.X + 1, d.Y);
                        else if (next == 1)
                            e = new Point(d.X - 1, d.Y);
                        else if (next == 2)
                            e = new Point(d.X, d.Y + 1);
                        else
                            e = new Point(d.X, d.Y - 1);
                        StartMoveToNextTile(e);
                    }
                    else if (_tevent.moveStyle == 2) //Toward Player
                    {
                        _moveTimer = moveFrequency;
                        // Style 2 walks toward the nearest player within 200 units, if one is
                        // found.
                        MovableUnit u = field.FindEnemyUnit(position, 200F, Type.PLAYER, 0, this);
                        if (u != null)
                            StartQuickMoveTo(u.id, u.position);
                    }
                }
            }
        }
    }
}
