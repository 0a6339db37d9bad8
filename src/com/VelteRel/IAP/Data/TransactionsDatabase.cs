/*
 * Keeps an in-memory list of purchase transactions, with lookup by ID or product ID,
 * bounds-checked index access and a separately held current transaction. Add refuses null and IDs
 * already present, so any transaction added through it has an ID that no other entry shares.
 */
using System;
using System.Collections.Generic;

namespace com.VelteRel.IAP.Data
{
    public class TransactionsDatabase : IData
    {
        private List<IIapTransaction> _transactions;
        
        public TransactionsDatabase()
        {
            _transactions = new List<IIapTransaction>();
        }
        
        /// <summary>
        /// Linear scan with the same match as Get, so Has is true exactly when Get returns
        /// non-null.
        /// </summary>
        public bool Has(string transactionID)
        {
            return _transactions.Find(c => c.ID == transactionID) != null;
        }
        
        public IIapTransaction Get(string transactionID)
        {
            return _transactions.Find(c => c.ID == transactionID);
        }

        public List<IIapTransaction> GetByProductID(string productID)
        {
            // FindAll returns a new list, so changing it does not alter the database; it is empty
            // when nothing matches.
            return _transactions.FindAll(c => c.ProductID == productID);
        }
        
        public IIapTransaction this[int index] {
            get {
                // Out-of-range indexes yield null instead of throwing.
                if (index < 0 || index >= _transactions.Count) {
                    return null;
                }
                return _transactions [index];
            }
        }

        /// <summary>
        /// Not tied to the list: it can hold a transaction that was never added or was since
        /// removed.
        /// </summary>
        private IIapTransaction _currentTransaction;

        public IIapTransaction CurrentTransaction
        {
            get
            {
                return _currentTransaction;
            }
            set
            {
                if(_currentTransaction != value)
                {
                    _currentTransaction = value;
                }
            }
        }

        public int Count
        {
            get
            {
                return _transactions.Count;
            }
        }
        
        public void Add(IIapTransaction data)
        {
            if (data != null && !Has(data.ID))
                _transactions.Add(data);
        }
        
        public void Remove(string transactionID)
        {
            // Loops until no entry with this ID remains, removing each match that Get finds.
            while(Has(transactionID))
            {
                _transactions.Remove(Get(transactionID));
            }
        }

        public void Remove(IIapTransaction transaction)
        {
            if(_transactions.Contains(transaction))
            {
                _transactions.Remove(transaction);
            }
        }

    }
}
