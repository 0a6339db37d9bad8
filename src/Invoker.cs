using System.Collections.Generic;

/// <summary>
/// Queue of commands: each Invoke runs the oldest one, so commands added while the fighter is busy
/// run one at a time later.
/// </summary>
public class Invoker
{
    private readonly Queue<Command> _buffer = new Queue<Command>();

    public bool BufferIsEmpty
    {
        get { return _buffer.Count == 0; }
    }

    public void Add(Command command)
    {
        _buffer.Enqueue(command);
    }

    public void Invoke()
    {
        if (_buffer.Count != 0)
        {
            _buffer.Dequeue().Execute();
        }
    }

    public void Clear()
    {
        _buffer.Clear();
    }
}
