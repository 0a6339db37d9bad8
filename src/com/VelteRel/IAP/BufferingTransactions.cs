/*
 * Load, Save and Remove each read the stored list afresh through Read, and Save and Remove write
 * it back whole through Write, so no copy is held between calls. Entries are matched by ID. Load
 * merges the stored entries into the caller's own list and passes that same list to its callback.
 * A SavedTransaction keeps only the id, product id, receipt and original JSON, so a loaded
 * transaction is rebuilt from those four.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Data;
using com.VelteRel.Serializer;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace com.VelteRel.IAP
{
    /// <summary>
    /// Keeps unfinished transactions in PlayerPrefs as one JSON list, rewritten on every change.
    /// </summary>
    public class BufferingTransactions : IBufferingTransaction
    {
        private const string _key = "BufferingTransactions";

        private readonly ISerializer _serializer = new JsonFxSerializer();

        /// <summary>
        /// Adds the kept transactions whose ids are not in the list yet, then hands the list on.
        /// </summary>
        public void Load(List<IIapTransaction> transactions, Action<List<IIapTransaction>> onCompleted)
        {
            foreach (var saved in Read())
            {
                // An entry already in the caller's list keeps its place, and the saved copy with
                // that id is skipped.
                if (!transactions.Exists(c => c.ID == saved.ID))
                {
                    // The third constructor argument is passed as null, and only the saved fields
                    // come back from storage.
                    transactions.Add(new TransactionData(saved.ID, saved.ProductID, null)
                    {
                        Receipt = saved.Receipt,
                        OriginalJson = saved.OriginalJson
                    });
                }
            }

            if (onCompleted != null)
                onCompleted(transactions);
        }

        /// <summary>
        /// A transaction saved again replaces its earlier copy.
        /// </summary>
        public void Save(IIapTransaction transaction)
        {
            var saved = Read();
            // Removing before adding keeps at most one entry per id, and a transaction saved again
            // moves to the end of the list.
            saved.RemoveAll(c => c.ID == transaction.ID);
            saved.Add(new SavedTransaction
            {
                ID = transaction.ID,
                ProductID = transaction.ProductID,
                Receipt = transaction.Receipt,
                OriginalJson = transaction.OriginalJson
            });
            Write(saved);
        }

        public void Remove(IIapTransaction transaction, Action<IIapTransaction> onCompleted = null)
        {
            var saved = Read();
            // An id that is not in the list still rewrites the unchanged list and still calls
            // onCompleted.
            saved.RemoveAll(c => c.ID == transaction.ID);
            Write(saved);

            if (onCompleted != null)
                onCompleted(transaction);
        }

        private List<SavedTransaction> Read()
        {
            var json = PlayerPrefs.GetString(_key, "");
            // A missing key reads as the empty default, which gives an empty list without calling
            // the deserializer.
            return string.IsNullOrEmpty(json)
                ? new List<SavedTransaction>()
                : (List<SavedTransaction>) _serializer.Deserialize(json, typeof(List<SavedTransaction>));
        }

        private void Write(List<SavedTransaction> saved)
        {
            PlayerPrefs.SetString(_key, _serializer.Serialize(saved));
        }

        /// <summary>
        /// What a transaction needs to be validated and enrolled again.
        /// </summary>
        public class SavedTransaction
        {
            [JsonName(Name = "id")]
            public string ID;
            [JsonName(Name = "productID")]
            public string ProductID;
            [JsonName(Name = "receipt")]
            public string Receipt;
            [JsonName(Name = "originalJson")]
            public string OriginalJson;
        }
    }
}
