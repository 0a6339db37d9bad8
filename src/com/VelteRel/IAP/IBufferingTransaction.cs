using System;
using System.Collections.Generic;

namespace com.VelteRel.IAP
{
    /// <summary>
    /// Keeps bought transactions that are not finished yet, so they can be finished after a
    /// restart.
    /// </summary>
    public interface IBufferingTransaction
    {
        void Load(List<IIapTransaction> transactions, Action<List<IIapTransaction>> onCompleted);

        void Save(IIapTransaction transaction);

        void Remove(IIapTransaction transaction, Action<IIapTransaction> onCompleted = null);
    }
}
