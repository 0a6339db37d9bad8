/*
 * Base data access object: it sends requests through an IWebController and routes server results
 * into its IData through a data source reader. The static IDENTITY string is shared by all DAOs.
 * Login and registration readers overwrite it, and GetAccountDsr reads it back.
 */
using System;
using com.VelteRel.Web;
using Privanor;
using UnityEngine;
using JetBrains.Annotations;

namespace com.VelteRel
{
    public class DAOBase
    {
        private readonly IWebController _webController;
        private readonly IDataSourceReader _dataReader;
        private IData _data;

        /// <summary>
        /// Starts empty until a login or registration reader stores an identity; every DAO instance
        /// sees the same value.
        /// </summary>
        public static string IDENTITY = "";

        public virtual IData Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Leaves the web controller, data and reader all null, so SendRequest and Read can only
        /// work if a subclass supplies them.
        /// </summary>
        public DAOBase() { }

        public DAOBase([NotNull] IData data, [NotNull] IWebController webController, [NotNull] IDataSourceReader reader)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            if (webController == null)
                throw new ArgumentNullException("webController");

            if (reader == null)
                throw new ArgumentNullException("reader");
 
            _data = data;
            _webController = webController;
            _dataReader = reader;
        }

        /// <summary>
        /// Sets only the web controller; _data and _dataReader stay null, so Read and the base Data
        /// property need the three-argument constructor.
        /// </summary>
        public DAOBase([NotNull] IWebController webController)
        {
            if (webController == null)
                throw new ArgumentNullException("webController");

            _webController = webController;
        }

        protected void SendRequest([NotNull] RequestBase request, Action onCompleted)
        {
            if (request == null)
                throw new ArgumentNullException("request");

            // The completion callback is attached before the request goes to the controller, so it
            // is already in place whenever the request completes.
            request.Completed = onCompleted;
            _webController.SendRequest(request);
        }

        /// <summary>
        /// Passes the generic type T on to the reader, which matches readers by T, not by the
        /// runtime type of source.
        /// </summary>
        public void Read<T>(T source, DataSourceReaderCallback callback = null) where T : IDataSource
        {
            _dataReader.Read(_data, source, callback);
        }
    }
}
