/// <summary>
/// Base state that holds an owner T set by RegisterState, has overridable Enter, Execute and Exit
/// hooks, and has an abstract U identifier.
/// </summary>
public abstract class FSMState<T, U>
{
    protected T entity;

    protected FSMState()
    {
    }

    // 注册
    public void RegisterState(T entity)
    {
        this.entity = entity;
    }

    // 进入
    public virtual void Enter()
    {
    }

    // 执行
    public virtual void Execute()
    {
    }

    // 退出
    public virtual void Exit()
    {
    }

    public abstract U StateID { get; }
}
