/*
 * Makes a pet follow its owner about once a second. It walks the pet toward the owner when they
 * are 100 or more units apart, and stops it when the two are on different fields.
 */
using Commons.Server;
using Commons.Server.Net;
using Commons.Server.Net.Protocol;
using common;
using common.cmd;
using common.game;
using Dapper;
using MoonSharp.Interpreter;
using Neko;
using Commons.Server.Scripts;

namespace Commons.Server
{
public class PetUnitAI
{
	// owner
	private MovableUnit petMe;
	private float sleepDelay = 1.0f;

	public PetUnitAI(ScriptServer scriptServer, MovableUnit me)
	{
		petMe = me;
	}

	public void Update(float dt)
	{
		if (petMe.field == null)
			return;

        if(petMe.owner.field != petMe.field)
        {
            petMe.Stop();
            return;
        }

		// Hitting a wall restarts the full one-second wait before the next follow attempt.
		if (petMe.blockedByWall)
		{
			sleepDelay = 1.0f;
			petMe.blockedByWall = false;
		}
		
		sleepDelay -= dt;
		if (sleepDelay > 0)
			return;
		sleepDelay = 1.0f;

        var v = petMe.position;
        v.X -= petMe.owner.position.X;
        v.Y -= petMe.owner.position.Y;
        // A squared distance avoids a square root; an offset of (60,80) gives 10000 and triggers a
        // move.
        var distance = v.X * v.X + v.Y * v.Y;
        if (distance >= 100 * 100)
            petMe.GoTarget(petMe.owner.position);
	}
}
}
