/*
 * Drives the in-app purchase flow on top of the platform store (IIap) and the server DAO: loading
 * the catalogue, creating a server order, buying in the store, validating the receipt and
 * enrolling the purchase. Each step starts with a public method that sets an Is… flag and calls
 * the DAO or IIap; the flag is cleared in that step's callback, so a second call while one is
 * pending is ignored. Results reach listeners through events and the per-call PurchaseCallback.
 * Transactions live in the DAO's TransactionsDatabase and, when a buffer is given, are persisted
 * through IBufferingTransaction. InitPurchase and PurchaseProduct accept only products already in
 * Catalog, so LoadCatalog has to finish first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Debug;
using com.VelteRel.Extrapolator;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;
using JetBrains.Annotations;
using Privanor;

namespace com.VelteRel.IAP
{
    public class PurchaseModel : ModelBase
    {
		/// <summary>
		/// Passed to the Extrapolator as its first argument; a temporary validation failure waits
		/// for that extrapolator's OnCompleted before retrying.
		/// </summary>
		const int TimeoutCallValidate = 10;

        private readonly Extrapolator.Extrapolator _timeExtrapolator;

        /// <summary>
        /// Holds the current retry handler so the lambda can unsubscribe itself from
        /// _timeExtrapolator.OnCompleted.
        /// </summary>
        Action _onTimeExtrapolatorCompleted;

        public event Action OnProductListReceived
        {
            add { _onProductListReceived += value; }
            remove { _onProductListReceived -= value; }
        }

        public event Action<double, string, string> SuccessCompleted
        {
            add { _successCompleted += value; }
            remove { _successCompleted -= value; }
        }

        public event Action<bool, string, IIapTransaction> Enrolled
        {
            add { _enrolled += value; }
            remove { _enrolled -= value; }
        }

        public event Action<bool, string, IIapTransaction> Validated
        {
            add { _validated += value; }
            remove { _validated -= value; }
        }

        public event Action<bool, string, IIapTransaction> InitializedPurchase
        {
            add { _initializedPurchase += value; }
            remove { _initializedPurchase -= value; }
        }

        public event Action<bool, string, IIapTransaction> AipPurchased
        {
            add { _aipPurchased += value; }
            remove { _aipPurchased -= value; }
        }
        

        Action _onProductListReceived;
        /// <summary>
        /// Static, so SuccessCompleted subscribers are shared by every PurchaseModel instance and
        /// fire for enrollments completed by any of them.
        /// </summary>
        static Action<double, string, string> _successCompleted;
        Action<bool, string, IIapTransaction> _enrolled;
        Action<bool, string, IIapTransaction> _validated;
        Action<bool, string, IIapTransaction> _initializedPurchase;
        Action<bool, string, IIapTransaction> _aipPurchased;

        readonly IIap _iap;
        readonly IBufferingTransaction _bufferingTransaction;
        readonly TransactionsDatabase _transactionsDatabase;

        /// <summary>
        /// Transaction returned by the last InitPurchase reply; ForciblyCancelPurchase cancels this
        /// one.
        /// </summary>
        IIapTransaction _currTransaction;
        
        public List<IIapProduct> Catalog { get; private set; }

        readonly string _platform = "a";

        readonly Logger _logger = LogManager.GetLogger("PurchaseModel");

        /// <summary>
        /// dao has to be a PurchaseDAO, or the cast below throws InvalidCastException. The platform
        /// code is copied into the DAO so requests and the error codes matched later use the same
        /// value.
        /// </summary>
        public PurchaseModel([NotNull] IIap iap, IBufferingTransaction bufferingTransaction,
            [NotNull] DAOBase dao, string platform = "a")
            : base(dao)
        {
            _iap = iap;
            _bufferingTransaction = bufferingTransaction;
            Catalog = new List<IIapProduct>();
            _platform = platform;
            ((PurchaseDAO) dao).Platform = platform;

            _transactionsDatabase = ((IPurchaseDAO)dao).TransactiosDatabase;
		    _timeExtrapolator = new com.VelteRel.Extrapolator.Extrapolator (TimeoutCallValidate, 0);
        }

        public bool UseAutoRemoveFinishedTransaction { get; set; }

        /// <summary>
        /// Asks the server for pending orders. If that succeeds and a buffer exists, the buffer's
        /// Load completion then validates the stored transactions.
        /// </summary>
        public void LoadAndFinishDeferredTransactions()
        {
            ((IPurchaseDAO) Dao).LoadOrders(OnLoadOrdersCompleted);
        }

        private void OnLoadOrdersCompleted(bool ok, string error, List<IIapTransaction> transactions,
            PurchaseCallback callback)
        {
            if (ok)
            {
                if (_bufferingTransaction != null)
                {
                    _bufferingTransaction.Load(transactions, OnLoadCompleted);
                }
            }
        }

        private void OnLoadCompleted(List<IIapTransaction> transactions)
        {
            if (transactions != null)
            {
                // Always works on the database's first entry: validate it, drop it if already
                // Enrolled, and repeat while the database is non-empty and a different transaction
                // has moved to the front. Example: [A Enrolled, B not Enrolled] means A is
                // validated and removed, then B moves to the front and is validated; B stays, the
                // front is unchanged, and the loop ends. While a validation is pending,
                // IsValidated makes ValidateTransaction return early.
                IIapTransaction t = null;
                do
                {
                    if (t != _transactionsDatabase[0])
                    {
                        t = _transactionsDatabase[0];
                        ValidateTransaction(t);
                        if (t.State == PurchaseTransactionState.Enrolled)
                        {
                            _bufferingTransaction.Remove(t);
                            _transactionsDatabase.Remove(t);
                        }
                    }

                } while (_transactionsDatabase.Count != 0 && t != _transactionsDatabase[0]);
            }            
        }

        /// <summary>
        /// Reads through the DAO's database; product must not be null, since its ProductId is read.
        /// </summary>
        public List<IIapTransaction> GetTransactionsByProduct(IIapProduct product)
        {
            return ((IPurchaseDAO) Dao).TransactiosDatabase.GetByProductID(product.ProductId);
        }

        public void LoadCatalog()
        {
            ((IPurchaseDAO) Dao).LoadProductData(LoadIapCatalog);
        }

        /// <summary>
        /// On failure, nothing happens. A non-empty list goes to the store after a one-shot handler
        /// is subscribed. An empty list skips the store and calls the handler with null, which
        /// keeps the old Catalog but still raises OnProductListReceived.
        /// </summary>
        private void LoadIapCatalog(bool ok, string error, List<IAPItemData> catalogue, PurchaseCallback callback)
        {
            if (ok)
            {
                if (catalogue.Count > 0)
                {
                    _iap.ProductListReceivedEvent += OnProductListReceivedHandler;
                    _iap.RequestProductData(catalogue);
                }
                else
                {
                    OnProductListReceivedHandler(null);
                }
            }
        }

        private bool HasCatalogTheProduct(string productId)
        {
            return Catalog.Any(c => c.ProductId == productId);
        }

        /// <summary>
        /// Ignored while another init is pending, for a null product, or for a product missing from
        /// Catalog; in those cases neither callback runs.
        /// </summary>
        public void InitPurchase(IIapProduct product, PurchaseCallback callback = null)
        {
            if (IsInitPurchase || product == null || !HasCatalogTheProduct(product.ProductId))
            {
                return;
            }

            IsInitPurchase = true;
            ((IPurchaseDAO)Dao).InitPurchase(product, InitPurchaseCallback, callback);
        }

        public void CancelPurchase(string reason, IIapTransaction transaction, PurchaseCallback callback = null)
        {
            if(transaction == null)
            {
                return;
            }

            ((IPurchaseDAO)Dao).CancelPurchase(reason, transaction);
        }

        /// <summary>
        /// Does nothing unless an InitPurchase reply has left a transaction in _currTransaction.
        /// </summary>
        public void ForciblyCancelPurchase(string reason)
        {
            if (_currTransaction != null)
            {
                ((IPurchaseDAO) Dao).CancelPurchase(reason, _currTransaction,
                    purchaseCallback: (param0, param1, param2) => _currTransaction = null);
            }
        }

        /// <summary>
        /// Clears IsInitPurchase even on failure so a new attempt can start. A null error becomes
        /// "none" only for the per-call callback, not for the event.
        /// </summary>
        private void InitPurchaseCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
        {
            _currTransaction = transaction;
            IsInitPurchase = false;

            if (_initializedPurchase != null)
            {
                _initializedPurchase(ok, error, transaction);
            }

            if(callback != null)
            {
                callback(ok, error ?? "none", transaction);
            }
        }


        /// <summary>
        /// Guarded the same way as InitPurchase; the store is asked for a consumable purchase of
        /// the server-created transaction.
        /// </summary>
        public void PurchaseProduct(IIapTransaction transaction, PurchaseCallback callback = null)
        {
            if (IsAipPurchase || transaction == null || !HasCatalogTheProduct(transaction.ProductID))
            {                
                return;
            }

            IsAipPurchase = true;
            _iap.PurchaseConsumableProduct(transaction, PurchaseProductCallback, callback);
        }

        /// <summary>
        /// Listeners are told first; only a successful store purchase is saved to the buffer.
        /// </summary>
        private void PurchaseProductCallback(bool ok, string error, IIapTransaction transaction,
            PurchaseCallback callback)
        {
            IsAipPurchase = false;

            if (_aipPurchased != null)
            {
                _aipPurchased(ok, error, transaction);
            }

            if(callback != null)
            {
                callback(ok, error, transaction);
            }
            if (ok)
            {
                if (_bufferingTransaction != null)
                {
                    _bufferingTransaction.Save(transaction);
                }
            }
        }

        /// <summary>
        /// Adds the transaction to the database before the server call, so it is tracked while the
        /// reply is pending; IsValidated blocks overlapping validations.
        /// </summary>
        public void ValidateTransaction(IIapTransaction transaction, PurchaseCallback callback = null)
        {
            if(IsValidated || transaction == null)
            {
                return;
            }

            IsValidated = true;
            _transactionsDatabase.Add(transaction);
            ((IPurchaseDAO)Dao).Validate(transaction, ValidateTransactionCallback, callback);
        }

        private void ValidateTransactionCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
        {
            if(ok)
            {                
                IsValidated = false;

                if(_validated != null)
                {
                    _validated(true, null, transaction);
                }

                if(callback != null)
                {
                    callback(true, "none", transaction);
                }                
            }
            else
            {
                _logger.Debug(error + " order." + _platform + ".tempFailure");
                // Temporary failure, e.g. with platform "a" the error "order.a.tempFailure".
                // IsValidated stays true and one retry of Validate is scheduled for when the
                // extrapolator completes; the handler unsubscribes itself first, so it fires once
                // per failure.
                if (error == "order." + _platform + ".tempFailure")
                {
                    _onTimeExtrapolatorCompleted = () => 
                    {
                        _timeExtrapolator.OnCompleted -= _onTimeExtrapolatorCompleted;
                        ((IPurchaseDAO)Dao).Validate(transaction, ValidateTransactionCallback, callback);
                    };
                    _timeExtrapolator.OnCompleted += _onTimeExtrapolatorCompleted;
                    _timeExtrapolator.Reset();
                    _timeExtrapolator.Start ();
                }
                else
                {
                    // An invalid receipt keeps the transaction in the database and reports the
                    // error.
                    if (error == _platform + ".invalid")
                    {
                        IsValidated = false;
                        if (callback != null)
                        {
                            callback(false, error, transaction);
                        }
                    }
                    else if (error == "order.missing")
                    {
                        // Missing, immutable and invalid-transaction orders are removed from the
                        // database by ID; the immutable case reports nothing to callback.
                        IsValidated = false;
                        _transactionsDatabase.Remove(transaction.ID);
                        if (callback != null)
                        {
                            callback(false, error, transaction);
                        }
                    }
                    else if (error == "order.immutable")
                    {
                        IsValidated = false;
                        _transactionsDatabase.Remove(transaction.ID);
                    }
                    else if (error == "order." + _platform + ".transactionInvalid")
                    {
                        IsValidated = false;
                        _transactionsDatabase.Remove(transaction.ID);
                        if (callback != null)
                        {
                            callback(false, error, transaction);
                        }
                    }
                    else
                    {
                        IsValidated = false;
                        if (callback != null)
                        {
                            callback(false, error, transaction);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Enrollment is not gated on validation here; only a pending enroll or a null transaction
        /// blocks it.
        /// </summary>
        public void ConsumeProduct(IIapTransaction transaction, PurchaseCallback callback = null)
        {
            if (IsEnrollPurchase || transaction == null)
            {
                return;
            }

            IsEnrollPurchase = true;
            ((IPurchaseDAO)Dao).Enroll(transaction, EnrollCallback, callback);
        }


        private void EnrollCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback)
        {
            IsEnrollPurchase = false;

            if (_enrolled != null) 
            {
                _enrolled(ok, error, transaction);
            }

            if(callback != null)
            {
                callback(ok, error ?? "none", transaction);
            }

            // Cleanup and the revenue event run only on success. SuccessCompleted fires only when
            // the product is still in Catalog, with its Price converted to double, its currency
            // code and its id.
            if(ok)
            {
                if(UseAutoRemoveFinishedTransaction)
                {
                    RemovedFinishedTransactions();
                }

                if(_successCompleted != null)
                {
                    var product = GetProduct(transaction.ProductID);
                    if(product != null)
                    {
                        _successCompleted(Convert.ToDouble(product.Price), product.CurrencyCode, product.ProductId);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Removes Enrolled transactions from the buffer and from the database;
        /// OnRemoveTransactionCompleted removes the same transaction again when the buffer reports
        /// completion.
        /// </summary>
        public void RemovedFinishedTransactions()
        {            
            for (int i = 0; i < _transactionsDatabase.Count; i++)
            {
                var t = _transactionsDatabase[i];
                if (t != null && t.State == PurchaseTransactionState.Enrolled)
                {
                    if (_bufferingTransaction != null)
                    {
                        _bufferingTransaction.Remove(t, OnRemoveTransactionCompleted);
                    }
                    _transactionsDatabase.Remove(t);                        
                }
            }
        }

        void OnRemoveTransactionCompleted(IIapTransaction transaction)
        {
            _transactionsDatabase.Remove(transaction);
        }

		/// <summary>
		/// Unsubscribes itself first, so each RequestProductData triggers this once; a null list
		/// leaves Catalog unchanged.
		/// </summary>
		void OnProductListReceivedHandler (List<IIapProduct> products) 
		{
            _iap.ProductListReceivedEvent -= OnProductListReceivedHandler;

            DebugManager.Log("OnProductListReceivedHandler products.count = " + (products != null ? products.Count.ToString() : "null"));

            if (products != null)
            {
                Catalog = products;                
            }

            if (_onProductListReceived != null)
            {
                _onProductListReceived();
            }
		}

        public IIapProduct GetProduct(string productId)
        {
            return Catalog.FirstOrDefault(c => c.ProductId == productId);
        }

        #region ModelBase realisation

        /// <summary>
        /// The only place in this model that advances _timeExtrapolator, whose OnCompleted triggers
        /// validation retries.
        /// </summary>
        public override void UpdateValueExtrapolator(float value)
		{
		    _timeExtrapolator.Update(value);
		}

        #endregion

        #region Properties

        /// <summary>
        /// Counts every tracked transaction, including those added by ValidateTransaction that have
        /// not finished.
        /// </summary>
        public int NumberOfTransactions
        {
            get { return _transactionsDatabase.Count; }
        }

        public bool IsValidated { get; private set; }

        public bool IsInitPurchase { get; private set; }

        public bool IsAipPurchase { get; private set; }

        public bool IsEnrollPurchase { get; private set; }


        #endregion
    }
}
