/*
 * Rendering target whose DoWrite override discards every message, so nothing is written.
 */
using Privanor;
using Privanor.Serialization;
using Privanor.Targets;

public class ConsoleTarget : RenderingTarget {

    protected override void DoWrite(Message message) {
    }
}
