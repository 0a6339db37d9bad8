/*
 * Builds one server request per purchase operation (catalogue, orders, init, validate, enroll,
 * cancel) and sends it through the base class's SendRequest. It binds the reply to a private
 * completion method with a lambda that captures the request. Each request carries IDENTITY and the
 * current platform code. Each handler casts request.Response to its concrete type and passes the
 * result to Read only when the response is Ok. It then reports ok, an error string and the
 * affected data to the caller's callback. The TransactionsDatabase created in the constructor is
 * the shared store that these reads and PurchaseModel work against.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.DataSourceReaders;
using com.VelteRel.IAP.Web;
using com.VelteRel.IAP.Web.CancelPurchase;
using com.VelteRel.IAP.Web.Enroll;
using com.VelteRel.IAP.Web.GetCatalogue;
using com.VelteRel.IAP.Web.GetOrders;
using com.VelteRel.IAP.Web.InitPurchase;
using com.VelteRel.IAP.Web.ValidatePurchase;
using Privanor;

namespace com.VelteRel.IAP
{
    public class PurchaseDAO : DAOBase, IPurchaseDAO
    {
        readonly Logger _logger = LogManager.GetLogger("PurchaseDAO");
        
        /// <summary>
        /// Platform code sent as "platf" in every request. It stays "a" unless the owning
        /// PurchaseModel overwrites it through Platform.
        /// </summary>
        string _platform = "a";

        internal string Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }

        /// <summary>
        /// Gives the base class a new TransactionsDatabase and a TransactionDsr reader, so each DAO
        /// instance starts with its own transaction store.
        /// </summary>
        public PurchaseDAO(com.VelteRel.Web.IWebController webController) : base(new TransactionsDatabase(), webController, new TransactionDsr())
        {
        }

        #region Implementation of IPurchaseDAO

        /// <summary>
        /// Returns the base class's Data cast back to the TransactionsDatabase passed in the
        /// constructor.
        /// </summary>
        public TransactionsDatabase TransactiosDatabase
        {
            get { return (TransactionsDatabase) Data; }
        }

        /// <summary>
        /// A null product returns without sending a request and without calling either callback.
        /// </summary>
        public void InitPurchase(IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            if (product == null)
            {
                return;
            }

            var request = new InitPurchaseRequest
            {
                Parameters = new InitPurchaseRequestParams
                {
                    Identity = IDENTITY,
                    PlatformType = _platform,
                    ProdID = product.ProductId,
                    Attrs = new InitPurchaseRequestParams.Attributes()
                    {
                        Finance = new InitPurchaseRequestParams.Attributes.FinanceInfo()
                        {
                            Price = (float)Convert.ToDouble(product.Price),
                            Currency = product.CurrencyCode
                        }
                    }
                }
            };
            // The lambda captures request so the handler can read request.Response once the call
            // completes. The product is carried along so the returned transaction can be tagged
            // with it.
            SendRequest(request, ()=>OnCompletedInitPurchaseHandler(request, product, callback, purchaseCallback));            
        }

        /// <summary>
        /// A null transaction sends nothing and reports nothing. Since callback defaults to null,
        /// an omitted callback means the outcome is not reported.
        /// </summary>
        public void CancelPurchase(string reason, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null)
        {
            if (transaction == null)
            {
                return;
            }

            var request = new CancelPurchaseRequest
            {
                Parameters = new CancelPurchaseRequestParams()
                {
                    Identity = IDENTITY,
                    PlatformType = _platform,
                    ID = transaction.ID,
                    Reason = reason
                }
            };
            SendRequest(request, ()=> OnCompletedCancel(request, transaction, callback, purchaseCallback));
        }

        /// <summary>
        /// Only identity and platform are sent; the handler decides whether the callback fires.
        /// </summary>
        public void LoadProductData(PurchaseDaoAsyncCallback<List<IAPItemData>> callback)
        {
            var request = new GetCatalogueRequest
            {
                Parameters = new PurchaseRequestParams
                {
                    Identity = IDENTITY,
                    PlatformType = _platform
                }
            };
            SendRequest(request, ()=> OnCompletedQueryProductDataHandler(request, callback));            
        }

        /// <summary>
        /// Sends only identity and platform; the server's orders come back in
        /// GetOrdersResponse.Result.
        /// </summary>
        public void LoadOrders(PurchaseDaoAsyncCallback<List<IIapTransaction>> callback)
        {
            var request = new GetOrdersRequest
            {
                Parameters = new PurchaseRequestParams
                {
                    Identity = IDENTITY,
                    PlatformType = _platform
                }
            };
            SendRequest(request, ()=> OnCompletedLoadOrders(request, callback));
        }

        public void Validate(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            if(transaction == null)
            {
                return;
            }

            // Sends the transaction's ID with its Receipt as the validation attribute.
            // PurchaseModel matches the Error.Name reported from here against known error codes.
            var request = new ValidatePurchaseRequest
            {
                Parameters = new ValidatePurchaseRequestParams
                {
                    Identity = IDENTITY,
                    PlatformType = _platform,
                    ID = transaction.ID,
                    Attrs = new ValidatePurchaseRequestParams.Attributes
                    {
                        Receipt = transaction.Receipt
                    }
                }
            };
            SendRequest(request, ()=>OnCompletedValidate(request, transaction, callback, purchaseCallback));
        }

        public void Enroll(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null)
        {
            if (transaction == null)
            {
                return;
            }

            // Sends the ID together with the transaction's OriginalJson.
            var request = new EnrollRequest
            {
                Parameters = new EnrollRequestParams
                {
                    Identity = IDENTITY,
                    PlatformType = _platform,
                    ID = transaction.ID,
                    OriginalJson = transaction.OriginalJson
                }
            };
            SendRequest(request, ()=>OnCompletedEnroll(request, transaction, callback, purchaseCallback));
        }

        #region Private methods

        /// <summary>
        /// Read runs only on success, but the callback depends on the payload instead. It fires
        /// whenever Result and ListProds are present and never otherwise, so a reply without a
        /// product list reports nothing.
        /// </summary>
        void OnCompletedQueryProductDataHandler(PurchaseRequest request, PurchaseDaoAsyncCallback<List<IAPItemData>> callback)
        {
            var response = (GetCatalogueResponse)request.Response;
            if(request.Response.Ok)
            {
                Read<Prods>(response.Result);
            }

            if (response.Result != null && response.Result.ListProds != null && callback != null)
            {
                callback(request.Response.Ok, request.Response.Error.Name, response.Result.ListProds, null);
            }
        }

        /// <summary>
        /// Unlike the other handlers, this one reports Error.Message rather than Error.Name.
        /// </summary>
        void OnCompletedInitPurchaseHandler(PurchaseRequest request, IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            var response = (InitPurchaseResponse)request.Response;
            if(request.Response.Ok)
            {
                Read<TransactionResult>(response.Transaction);
            }

            // Looks up the transaction by the ID in the response and stamps it with the requested
            // product, so later steps can find the product from the transaction. If the database
            // has no such entry, the callback receives null.
            var transaction = TransactiosDatabase.Get(response.Transaction.ID) as TransactionData;
            if(transaction != null)
            {
                transaction.ProductID = product.ProductId;
                transaction.Product = product;
            }

            if(callback != null)
            {
                callback(request.Response.Ok, request.Response.Error.Message, transaction, purchaseCallback);
            }
        }

        void OnCompletedValidate(PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            var response = (ValidatePurchaseResponse)request.Response;
            // CurrentTransaction is set only around Read and cleared right after, so the read can
            // see the caller's transaction and later reads do not see a stale one.
            TransactiosDatabase.CurrentTransaction = transaction;
            if(request.Response.Ok)
            {
                Read<TransactionResult>(response.Transaction);
            }
            TransactiosDatabase.CurrentTransaction = null;

            if(callback != null)
            {
                callback(request.Response.Ok,  request.Response.Error.Name, transaction, purchaseCallback);
            }
        }

        void OnCompletedCancel (PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            var response = (CancelPurchaseResponse)request.Response;
            // Same scoping of CurrentTransaction around Read as in OnCompletedValidate.
            TransactiosDatabase.CurrentTransaction = transaction;
            if(request.Response.Ok)
            {
                Read<TransactionResult>(response.Transaction);
            }
            TransactiosDatabase.CurrentTransaction = null;

            if(callback != null)
            {
                callback(request.Response.Ok,  request.Response.Error.Name, transaction, purchaseCallback);
            }
        }

        void OnCompletedEnroll (PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
        {
            var response = (EnrollResponse)request.Response;
            // Same scoping of CurrentTransaction around Read as in OnCompletedValidate.
            TransactiosDatabase.CurrentTransaction = transaction;
            if(request.Response.Ok)
            {
                Read<TransactionResult>(response.Transaction);
            }
            TransactiosDatabase.CurrentTransaction = null;

            if(callback != null)
            {
                callback(request.Response.Ok, request.Response.Error.Name, transaction, purchaseCallback);
            }
        }

        /// <summary>
        /// Passes null as purchaseCallback, because loading orders is not tied to a single
        /// purchase.
        /// </summary>
        void OnCompletedLoadOrders(PurchaseRequest request, PurchaseDaoAsyncCallback<List<IIapTransaction>> callback)
        {
            var response = (GetOrdersResponse)request.Response;
            var transactions = new List<IIapTransaction>();            
            if(request.Response.Ok)
            {
                Read<TransactiosResult>(response.Result);                
            }

            if (callback != null)
            {
                callback(request.Response.Ok, request.Response.Error.Name, transactions, null);
            }
        }

        #endregion

        #endregion

    }
}
