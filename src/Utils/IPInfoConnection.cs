/*
 * Holds what a location lookup needs: a worker thread, an HttpClient, a stop flag and a listener.
 * IpInfoModel carries the text fields and flag image of one result, and IFetchListener is told
 * either that result or the exception of a failed lookup.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Windows.Media.Imaging;
using Newtonsoft.Json;

namespace NorbeRo.Utils
{
    public partial class IPInfoConnection : IDisposable
    {
        private const string ApiLink = "https://ipgeolocation.abstractapi.com/v1/?api_key=YOUR_API_KEY&ip_address";
        private const int Timeout = 15000;
        private Thread _thread;
        private HttpClient _httpClient;
        private bool _interrupted;
        private IFetchListener _fetchListener;
        public IFetchListener FetchListener { get; set; }

        public void Dispose()
        {
            _interrupted = true;
            _httpClient?.Dispose();
        }

        public class IpInfoModel
        {
            private const string na = "N/A";
            private string _lat;
            private string _lang;
            private string _ispName;
            private string _country;
            private string _continent;
            private string _city;
            private string _asn;
            private string _ipExternal;
            private BitmapImage _flag;
            private string _orgName;
            private string _connType;
            private string _posCode;
            private string _region;

            public string Lat { get; set; }
            public string Lang { get; set; }
            public string IspName { get; set; }
            public string Country { get; set; }
            public string Continent { get; set; }
            public string City { get; set; }
            public string Asn { get; set; }
            public string IpExternal { get; set; }
            /// <summary>
            /// A WPF BitmapImage, which can only be used from another thread than the one that
            /// created it if it has been frozen.
            /// </summary>
            public BitmapImage Flag { get; set; }
            public string OrgName { get; set; }
            public string ConnType { get; set; }
            public string PosCode { get; set; }
            public string Region { get; set; }
        }

        /// <summary>
        /// The caller implements this to get results back: OnFetchedHandler receives the finished
        /// model, and OnFailedHandler receives the exception that ended the lookup.
        /// </summary>
        public interface IFetchListener
        {
            void OnFetchedHandler(IpInfoModel ipInfoModel);
            void OnFailedHandler(Exception e);
        }
    }
}
