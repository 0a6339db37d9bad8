/*
 * Sends requests through the game's web stack and checks the answers. The shared
 * UnityWebController handles the catalogue calls that succeed or carry an error. A stack built in
 * SendTo targets a local HttpListener that replies in plain text, or a port where nothing listens.
 * Catalogue builds each request, FreePort picks the loopback port, and GameFixture.Run pumps
 * frames until the response or the callback count arrives.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using com.VelteRel;
using com.VelteRel.IAP.Web;
using com.VelteRel.IAP.Web.GetCatalogue;
using com.VelteRel.Serializer;
using com.VelteRel.Web;
using UnityEngine;
using Xunit;

namespace TribalFight.Tests.Rules
{
    /// <summary>The web stack: the serializer through WebController, NetworkErrorFilter and the transport's failures.</summary>
    [Collection("game")]
    public class WebRulesTests
    {
        public WebRulesTests(GameFixture game)
        {
        }

        private static GetCatalogueRequest Catalogue(string identity)
        {
            return new GetCatalogueRequest { Parameters = new PurchaseRequestParams { Identity = identity, PlatformType = "google" } };
        }

        /// <summary>
        /// Binding to port 0 lets the system choose an unused loopback port; the listener stops at
        /// once, so nothing holds that number when the caller binds or targets it.
        /// </summary>
        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Sends through a web stack of the game's own classes to a local address and returns the request once answered.</summary>
        private static RequestBase SendTo(string url, RequestBase request)
        {
            // The transport is local to this method, so only the loop below calls its
            // CheckForCompleted, once on each pass until Response is set.
            var transport = new TransportWrapper();
            new NetworkErrorFilter(new WebController(transport, new Uri(url), new JsonFxSerializer())).SendRequest(request);
            GameFixture.Run(() =>
            {
                transport.CheckForCompleted();
                return request.Response != null;
            });
            return request;
        }

        [Fact]
        public void ARequestGoesOutAndItsAnswerIsReadByItsWireNames()
        {
            GameFixture.NewPlayer("Wired");
            var request = Catalogue(DAOBase.IDENTITY);

            UnityWebController.WebController.SendRequest(request);
            GameFixture.Run(() => request.Response != null);

            var response = (GetCatalogueResponse)request.Response;
            Assert.True(response.Ok);
            Assert.Equal("getCatalogue", response.Method);
            Assert.Equal("gold_pack_100", response.Result.ListProds[0].ExternalID);
            Assert.Equal("100", response.Result.ListProds[0].Amount);
        }

        [Fact]
        public void AnOkFalseAnswerIsReadIntoItsError()
        {
            var request = Catalogue("unknown");

            UnityWebController.WebController.SendRequest(request);
            GameFixture.Run(() => request.Response != null);

            Assert.False(request.Response.Ok);
            Assert.Equal("api.authenticationFailure", request.Response.Error.Name);
            Assert.Equal("unknown identity", request.Response.Error.Message);
        }

        [Fact]
        public void ABodyThatIsNotJsonBecomesTheBadResponseAnswer()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // The callback serves a single request, which is all SendTo makes, and its body is
            // plain text rather than JSON.
            listener.BeginGetContext(result =>
            {
                var context = listener.EndGetContext(result);
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("Service temporarily unavailable"));
                context.Response.Close();
            }, null);

            var request = SendTo(url, Catalogue("any"));
            // Closed only after SendTo returns, when the answer has already been read.
            listener.Close();

            Assert.False(request.Response.Ok);
            Assert.Equal("Bad response from server.", request.Response.Error.Message);
        }

        [Fact]
        public void TheFilterHandsEachAnswerToTheCallerOnceAlsoWhenTheRequestIsSentAgain()
        {
            int answers = 0;
            var request = Catalogue("unknown");
            Action callback = () => answers++;
            request.Completed = callback;

            UnityWebController.WebController.SendRequest(request);
            GameFixture.Run(() => answers == 1);
            // After the first answer, Completed must again be the caller's own delegate, so the
            // second send reaches the same counter.
            Assert.Same(callback, request.Completed);
            UnityWebController.WebController.SendRequest(request);
            GameFixture.Run(() => answers == 2);
            // The short wait gives a duplicate callback time to run before the count is checked,
            // so a third call would show as 3.
            GameFixture.Wait(0.1f);

            Assert.Equal(2, answers);
        }

        [Fact]
        public void AServerThatCannotBeReachedShowsTheConnectionLostDialogWhoseOkLoadsMain()
        {
            // Starting from Ladder lets the last assert show that the dialog's OK moved the game
            // to Main.
            Application.LoadLevel("Ladder");
            GameFixture.Windows();

            // Nothing listens on the FreePort number, so the send cannot connect; the asserts
            // expect a failed response and the error.ping message on screen.
            var request = SendTo("http://127.0.0.1:" + FreePort() + "/", Catalogue("any"));
            Assert.False(request.Response.Ok);
            Assert.Equal(LocalizationManager.Text("error.ping"), GameFixture.Message());
            UnityEngine.Object.FindObjectOfType<WindowMessage>().OnOkClick();

            Assert.Equal("Main", Application.loadedLevelName);
        }
    }
}
