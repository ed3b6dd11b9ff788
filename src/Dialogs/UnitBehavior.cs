/*
 * Base class for state machine behaviors, with empty hooks. BehaviorStateMachine.AddState calls
 * Attach to set the machine, and ChangeState sets scriptCallback before OnEnter. isFirstEnter lets
 * subclasses do setup only once.
 */
using MoonSharp.Interpreter;

namespace Dialogs
{
  public class UnitBehavior
  {
    protected BehaviorStateMachine stateMachine;
    public Closure scriptCallback;
    protected bool isFirstEnter = true;

    public virtual void OnEnter()
    {
    }

    public virtual void OnUpdate(float deltaTime)
    {
    }

    public virtual void OnExit()
    {
    }

    public void Attach(BehaviorStateMachine machine)
    {
      this.stateMachine = machine;
    }

    public virtual void OnDeath()
    {
    }

    public virtual void OnAttacked(long character, int damage, bool critical)
    {
    }
  }
}
