/*
 * Receives Message objects through a single OnMessageArrived callback.
 */
using UnityEngine;

namespace Privanor
{
    public interface IMessageListener
    {
        void OnMessageArrived(Message message);
    }
}
