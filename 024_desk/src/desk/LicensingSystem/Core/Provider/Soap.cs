/*
 * Talks to the licensing web service by posting hand-built SOAP envelopes through RestSharp to the
 * configured LicensingURL. ReadLicenseData fetches the customer's licenses and accepts them only
 * if a checksum over the whole list and a checksum for each entry match values recomputed locally
 * with FingerprintBuilder. RemoveDetail sends a removal request and fails on any unsuccessful HTTP
 * result. Ping and CheckAPIConnection are diagnostics that report success and a message as a
 * tuple. The only state is the injected ApplicationContext; every call builds its own client and
 * request.
 */
using Checksums;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using Desk.Essentials;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace desk.LicensingSystem.Core.Provider
{
    public class Soap
    {
        private readonly ApplicationContext _Context;

        /// <summary>
        /// Both properties read through the context on every access, so a configuration replaced in
        /// the context is picked up by the next call.
        /// </summary>
        private ILogger Log => _Context.Log;
        private IServiceConfiguration ServiceConfiguration => _Context.ServiceConfiguration;


        public Soap(ApplicationContext context)
        {
            _Context = context;
        }

        public List<LizenzData> ReadLicenseData()
        {
            Log.Debug("Read LicenseData wird aufgerufen.");
            // The "-LC" suffix is sent both in the envelope and in the request checksum;
            // RemoveDetail uses CustomerId without it.
            var customerId = ServiceConfiguration.CustomerId + "-LC";
            Log.Debug($"LicensingURL: " + ServiceConfiguration.LicensingURL);

            // The request checksum covers the same values sent in the envelope, after the fixed
            // "101" and "Licensing" prefix; changing the order or set of appends changes the hash
            // placed in Checksum.
            FingerprintBuilder _Checksum = new FingerprintBuilder();
            _Checksum.AppendText("101");
            _Checksum.AppendText("Licensing");
            _Checksum.AppendText(customerId);
            _Checksum.AppendText(ServiceConfiguration.Customer);
            _Checksum.AppendText(Properties.Resources.Value01);
            _Checksum.AppendText(ServiceConfiguration.System);
            _Checksum.AppendText(ServiceConfiguration.SystemName);

            var Client = new RestClient(ServiceConfiguration.LicensingURL);
            var request = new RestRequest();
            request.Method = Method.POST;
            request.AddHeader("SOAPAction", "urn:xmethods-delayed-quotes#getQuote");
            request.AddHeader("Accept", "application/xml; charset=utf-8");


            var xmlBody = "" +
                "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:dev=\"http://defs.altetra.com/\" xmlns:des=\"http://xsd.altetra.com/\">" +
                   "<soapenv:Header/>" +
                   "<soapenv:Body>" +
                      "<dev:GetData>" +
                         "<dev:request>" +
                            "<des:CustomerId>" + customerId + "</des:CustomerId>" +
                            "<des:Customer>" + ServiceConfiguration.Customer + "</des:Customer>" +
                            "<des:Password>" + Properties.Resources.Value01 + "</des:Password>" +
                            "<des:System>" + ServiceConfiguration.System + "</des:System>" +
                            "<des:SysName>" + ServiceConfiguration.SystemName + "</des:SysName>" +
                            "<des:Checksum>" + _Checksum.GetHash() + "</des:Checksum>" +
                         "</dev:request>" +
                      "</dev:GetData>" +
                   "</soapenv:Body>" +
                "</soapenv:Envelope>";

            request.AddParameter("application/xml", xmlBody, ParameterType.RequestBody);

            try
            {

                // RestSharp reports transport failures through ErrorMessage and ErrorException on
                // the response rather than by throwing, which is why they are checked next.
                var _Response = Client.Execute(request);

                Log.Debug($"HTTP Status: {(int)_Response.StatusCode} {_Response.StatusDescription}");

                // Only logged here; whether the call fails is decided by IsSuccessful below.
                if (!string.IsNullOrWhiteSpace(_Response.ErrorMessage))
                {
                    Log.Error(_Response.ErrorException);
                }

                if (!_Response.IsSuccessful)
                {
                    // With no HTTP response received there is no status description, so the
                    // transport error message is used instead.
                    if (_Response.StatusDescription == null)
                    {
                        throw new Exception("Beim senden ein Problem aufgetreten: " + _Response.ErrorMessage);
                    }
                    else
                    {
                        throw new Exception("Beim senden ein Problem aufgetreten: " + _Response.StatusDescription);
                    }
                }

                var _ResponseData = _Response.Content ?? string.Empty;

                Log.Debug("ENVELOPE: " + _ResponseData);

                // Any exception while deserializing or reading the nested Body path reaches the
                // catch below and is logged and rethrown.
                var _Data = _ResponseData.DeserializeXML<Envelope>();

                #region Main

                // Licenses are sorted before hashing so the server's list order does not matter,
                // e.g. entries "B" then "A" are hashed as "101", "Licensing", "A", "B"; the result
                // must equal GetDataResult.Checksum exactly, including case.
                FingerprintBuilder _MainChecksum = new FingerprintBuilder();
                _MainChecksum.AppendText("101");
                _MainChecksum.AppendText("Licensing");
                foreach (var item in _Data.Body.GetDataResponse.GetDataResult.Data.OrderBy(k => k.License))
                {
                    _MainChecksum.AppendText(item.License);
                }
                if (!_MainChecksum.GetHash().Equals(_Data.Body.GetDataResponse.GetDataResult.Checksum))
                {
                    throw new Exception("Checksumme stimmt nicht");
                }

                #endregion Main

                #region Detail

                // Each entry's hash uses the fixed prefix plus "1.0" and its fields in this order;
                // a single mismatch rejects the whole response, and the sort only decides which
                // bad entry is found first.
                foreach (var item in _Data.Body.GetDataResponse.GetDataResult.Data.OrderBy(k => k.Product).ThenBy(k => k.License))
                {
                    FingerprintBuilder _Checksum_Data = new FingerprintBuilder();
                    _Checksum_Data.AppendText("101");
                    _Checksum_Data.AppendText("Licensing");
                    _Checksum_Data.AppendText("1.0");
                    _Checksum_Data.AppendText(item.License);
                    _Checksum_Data.AppendText(item.Type);
                    _Checksum_Data.AppendDate(item.ExpiriDate);
                    _Checksum_Data.AppendText(item.Parameter);
                    _Checksum_Data.AppendText(item.Product);
                    _Checksum_Data.AppendText(item.Features);
                    _Checksum_Data.AppendText(item.Matchcode);
                    _Checksum_Data.AppendText(item.CustomerId);
                    _Checksum_Data.AppendText(item.CustomerId2);
                    _Checksum_Data.AppendText(item.AllFeatures);

                    if (!_Checksum_Data.GetHash().Equals(item.Checksum))
                    {
                        throw new Exception("Checksumme stimmt nicht");
                    }

                }
                #endregion Detail

                // Reached only when every checksum matched; entries keep the server's order
                // because Select runs over the unsorted Data.
                return new List<LizenzData>(_Data.Body.GetDataResponse.GetDataResult.Data.Select(k => new LizenzData(k)));

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }

        }

        public void RemoveDetail(string lizenz, string product)
        {
            Log.Debug("RemoveDetail wird aufgerufen.");

            Log.Debug($"LicensingURL: " + ServiceConfiguration.LicensingURL);

            // The removal checksum uses a different prefix and the plain CustomerId and includes
            // the license but not the product, although product is sent in the envelope.
            FingerprintBuilder _Checksum = new FingerprintBuilder();
            _Checksum.AppendText("RemoveDetail");
            _Checksum.AppendText("GetData");
            _Checksum.AppendText(ServiceConfiguration.CustomerId);
            _Checksum.AppendText(ServiceConfiguration.Customer);
            _Checksum.AppendText(Properties.Resources.Value01);
            _Checksum.AppendText(ServiceConfiguration.System);
            _Checksum.AppendText(ServiceConfiguration.SystemName);
            _Checksum.AppendText(lizenz);

            var Client = new RestClient(ServiceConfiguration.LicensingURL);
            var request = new RestRequest();
            request.Method = Method.POST;
            request.AddHeader("SOAPAction", "urn:xmethods-delayed-quotes#getQuote");
            request.AddHeader("Accept", "application/xml; charset=utf-8");


            var xmlBody = "" +
                "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:dev=\"http://defs.altetra.com/\" xmlns:des=\"http://xsd.altetra.com/\">" +
                   "<soapenv:Header/>" +
                   "<soapenv:Body>" +
                      "<dev:RemoveData>" +
                         "<dev:request>" +
                            "<des:CustomerId>" + ServiceConfiguration.CustomerId + "</des:CustomerId>" +
                            "<des:Customer>" + ServiceConfiguration.Customer + "</des:Customer>" +
                            "<des:Password>" + Properties.Resources.Value01 + "</des:Password>" +
                            "<des:Product>" + product + "</des:Product>" +
                            "<des:System>" + ServiceConfiguration.System + "</des:System>" +
                            "<des:SysName>" + ServiceConfiguration.SystemName + "</des:SysName>" +
                            "<des:License>" + lizenz + "</des:License>" +
                            "<des:Checksum>" + _Checksum.GetHash() + "</des:Checksum>" +
                         "</dev:request>" +
                      "</dev:RemoveData>" +
                   "</soapenv:Body>" +
                "</soapenv:Envelope>";

            request.AddParameter("application/xml", xmlBody, ParameterType.RequestBody);

            // No response content is read; returning normally means the service answered with a
            // successful status.
            try
            {

                var _Response = Client.Execute(request);

                Log.Debug($"HTTP Status: {(int)_Response.StatusCode} {_Response.StatusDescription}");

                if (!string.IsNullOrWhiteSpace(_Response.ErrorMessage))
                {
                    Log.Error(_Response.ErrorException);
                }

                if (!_Response.IsSuccessful)
                {
                    if (_Response.StatusDescription == null)
                    {
                        throw new Exception("Beim senden ein Problem aufgetreten: " + _Response.ErrorMessage);
                    }
                    else
                    {
                        throw new Exception("Beim senden ein Problem aufgetreten: " + _Response.StatusDescription);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                throw ex;
            }

        }

        /// <summary>
        /// Sends an ICMP echo to the host part of LicensingURL only, so port and path are ignored
        /// and a host that drops ICMP reports failure even if the service is reachable.
        /// </summary>
        public (bool Success, string Ping) Ping()
        {
            if (ServiceConfiguration == null)
                return (false, "ServiceConfiguration ist null.");

            if (string.IsNullOrWhiteSpace(ServiceConfiguration.LicensingURL))
                return (false, "LicensingURL fehlt.");

            // Not guarded: an invalid or relative URL throws here, and Ping.Send can throw as
            // well; neither is turned into a tuple.
            Uri uri = new Uri(ServiceConfiguration.LicensingURL);
            string host = uri.Host;

            Ping pingSender = new Ping();
            PingReply reply = pingSender.Send(host);

            if (reply.Status == IPStatus.Success)
            {
                return (true, $"Ping auf {host} erfolgreich, {reply.RoundtripTime} ms");
            }
            else
            {
                return (false, $"Ping auf {host} fehlgeschlagen: {reply.Status}");
            }
        }

        public (bool Success, string Message) CheckAPIConnection()
        {
            if (ServiceConfiguration == null)
                return (false, "ServiceConfiguration ist null.");

            if (string.IsNullOrWhiteSpace(ServiceConfiguration.LicensingURL))
                return (false, "LicensingURL fehlt.");

            string lURL = ServiceConfiguration.LicensingURL;

            // Case-sensitive replace that switches to a different endpoint path, e.g.
            // ".../Licensing.asmx" becomes ".../DeskInfoApp.Licensing/DeskLicensingSoap"; a URL
            // without that text is used unchanged.
            lURL = lURL.Replace("Licensing.asmx", "DeskInfoApp.Licensing/DeskLicensingSoap");

            Log.Debug("Check API-Verbindung wird aufgerufen.");
            var customerId = ServiceConfiguration.CustomerId + "-LC";
            Log.Debug($"LicensingURL: " + lURL);
            var Client = new RestClient(lURL);
            var request = new RestRequest();
            request.Method = Method.POST;
            request.AddHeader("SOAPAction", "urn:xmethods-delayed-quotes#getQuote");
            request.AddHeader("Accept", "application/xml; charset=utf-8");

            // This envelope has no header and no checksum and carries only the suffixed customer
            // id.
            var xmlBody = "" +
                "<soapenv:Envelope xmlns:soapenv=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:dev=\"http://defs.altetra.com/\" xmlns:des=\"http://xsd.altetra.com/\">" +
                   "<soapenv:Body>" +
                      "<dev:TestApi>" +
                         "<dev:request>" +
                            "<des:CustomerId>" + customerId + "</des:CustomerId>" +
                         "</dev:request>" +
                      "</dev:TestApi>" +
                   "</soapenv:Body>" +
                "</soapenv:Envelope>";

            request.AddParameter("application/xml", xmlBody, ParameterType.RequestBody);



            try
            {

                var _Response = Client.Execute(request);

                Log.Debug($"HTTP Status: {(int)_Response.StatusCode} {_Response.StatusDescription}");

                // Unlike the other calls, a transport error ends the check at once with its
                // message.
                if (!string.IsNullOrWhiteSpace(_Response.ErrorMessage))
                {
                    Log.Error(_Response.ErrorException);
                    return (false, _Response.ErrorMessage);
                }

                if (!_Response.IsSuccessful)
                {
                    if (_Response.StatusDescription == null)
                    {
                        return (false, "Fehler beim API-Aufruf: " + _Response.ErrorMessage);
                    }
                    else
                    {
                        return (false, "Fehler beim API-Aufruf: " + _Response.StatusDescription);
                    }
                }

                var _ResponseData = _Response.Content ?? string.Empty;

                Log.Debug("ENVELOPE: " + _ResponseData);

                if (string.IsNullOrWhiteSpace(_ResponseData))
                {
                    return (false, "API antwortet, aber ohne Inhalt.");
                }

                // Success is decided by a plain substring search of the raw response, not by
                // deserializing it.
                if (_ResponseData.Contains("API-Verbindung erfolgreich"))
                {
                    return (true, "API-Verbindung erfolgreich");
                }

                return (false, "API-Verbindung fehlgeschlagen");

            }
            catch (Exception ex)
            {
                // Exceptions inside the try become a failed result instead of propagating, so
                // callers only need to inspect the tuple.
                return (false, ex.Message);
            }

        }
    }


}
