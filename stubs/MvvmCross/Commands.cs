// Replacement of MvvmCross's commands (MvvmCross isn't served here).
namespace MvvmCross.Commands;

public interface IMvxCommand
{
    void Execute();
}

public interface IMvxCommand<in T>
{
    void Execute(T parameter);
}

public interface IMvxAsyncCommand : IMvxCommand
{
    Task ExecuteAsync();
}

public interface IMvxAsyncCommand<in T> : IMvxCommand<T>
{
    Task ExecuteAsync(T parameter);
}

public class MvxCommand(Action execute) : IMvxCommand
{
    public void Execute() => execute();
}

public class MvxCommand<T>(Action<T> execute) : IMvxCommand<T>
{
    public void Execute(T parameter) => execute(parameter);
}

/// <summary>
/// Execute starts the task without waiting for it. Unless concurrent executions are allowed, a
/// call made while the previous one still runs is ignored.
/// </summary>
public class MvxAsyncCommand<T>(Func<T, Task> execute, Func<T, bool> canExecute = null, bool allowConcurrentExecutions = false) : IMvxAsyncCommand<T>
{
    private int _running;

    public void Execute(T parameter) => _ = ExecuteAsync(parameter);

    public async Task ExecuteAsync(T parameter)
    {
        if (canExecute?.Invoke(parameter) == false)
            return;

        if (Interlocked.Increment(ref _running) > 1 && !allowConcurrentExecutions)
        {
            Interlocked.Decrement(ref _running);
            return;
        }

        try
        {
            await execute(parameter);
        }
        finally
        {
            Interlocked.Decrement(ref _running);
        }
    }
}

public class MvxAsyncCommand(Func<Task> execute, Func<bool> canExecute = null, bool allowConcurrentExecutions = false)
    : MvxAsyncCommand<object>(_ => execute(), canExecute is null ? null : _ => canExecute(), allowConcurrentExecutions), IMvxAsyncCommand
{
    public void Execute() => Execute(null);

    public Task ExecuteAsync() => ExecuteAsync(null);
}
