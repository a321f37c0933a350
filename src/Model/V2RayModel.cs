/*
 * Describes one saved tunnel profile as an Entity Framework Core entity: protocol, host, port,
 * user id, password, transport, TLS and related connection settings. Properties marked Encrypted
 * are stored encrypted through EntityFrameworkCore.DataEncryption, while NotMapped ones live only
 * in memory for UI state such as selection, check marks, ping text and JSON. The class is partial
 * and declares ICloneable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace NorbeRo.Model {
    public partial class V2RayModel : ViewModelBase, ICloneable {
        private string _proto;
        private string _remark;
        private string _hostname;
        private int _port;
        private string _userId;
        private int _alterId;
        private string _encryptMethod;
        private string _transferProto;
        private string _fakeType;
        private string _host;
        private string _path;
        private string _quicSecure;
        private string _quicSecret;
        private bool _useMux;
        private bool _isSelected;
        private bool _isChecked;
        private string _tlsType;
        private string _pass;
        private string _sni;
        private string _flow;
        private bool _locked;
        private int _id;
        private int _pos;
        private string _fingerPrint;
        private string _pubKey;
        private string _shortId;
        private string _spiderX;
        private string _alpn;
        private string _pingResult;

        /// <summary>
        /// By Entity Framework Core convention an int property named Id becomes the primary key; it
        /// has no Encrypted attribute, so its value is stored as is.
        /// </summary>
        public int Id {
            get;
            set;
        }

        /// <summary>
        /// Like Id, Pos has no Encrypted attribute and is stored unencrypted.
        /// </summary>
        public int Pos {
            get;
            set;
        }

        /// <summary>
        /// Encrypted makes the data-encryption provider configured on the context encrypt this
        /// value when it is saved and decrypt it when it is loaded, so the column holds ciphertext
        /// rather than the protocol text.
        /// </summary>
        [Encrypted]
        public string Protocol {
            get;
            set;
        }

        [Encrypted]
        public string Remark {
            get;
            set;
        }

        [Encrypted]
        public string Hostname {
            get;
            set;
        }

        /// <summary>
        /// Port is an int but is still marked Encrypted, as are AlterId, UseMux and Locked, so its
        /// column format follows the encryption provider rather than a plain integer.
        /// </summary>
        [Encrypted]
        public int Port {
            get;
            set;
        }

        [Encrypted]
        public string UserId {
            get;
            set;
        }

        [Encrypted]
        public int AlterId {
            get;
            set;
        }

        [Encrypted]
        public string EncryptMethod {
            get;
            set;
        }

        [Encrypted]
        public string TransferProtocol {
            get;
            set;
        }

        [Encrypted]
        public string FakeType {
            get;
            set;
        }

        [Encrypted]
        public string Host {
            get;
            set;
        }

        [Encrypted]
        public string Path {
            get;
            set;
        }

        [Encrypted]
        public string QuicSecure {
            get;
            set;
        }

        [Encrypted]
        public string QuicSecret {
            get;
            set;
        }

        [Encrypted]
        public bool UseMux {
            get;
            set;
        }

        /// <summary>
        /// NotMapped keeps IsSelected out of the database schema, so its value is never saved with
        /// the profile and lives only on the loaded object.
        /// </summary>
        [NotMapped]
        public bool IsSelected {
            get;
            set;
        }

        [NotMapped]
        public bool IsChecked {
            get;
            set;
        }

        [Encrypted]
        public string TlsType {
            get;
            set;
        }

        /// <summary>
        /// Credentials such as Password, UserId and QuicSecret are among the properties stored
        /// encrypted.
        /// </summary>
        [Encrypted]
        public string Password {
            get;
            set;
        }

        [Encrypted]
        public string SNI {
            get;
            set;
        }

        [Encrypted]
        public string Flow {
            get;
            set;
        }

        [Encrypted]
        public bool Locked {
            get;
            set;
        }
        
        [Encrypted]
        public string Alpn { get; set; }
        
        [Encrypted]
        public string FingerPrint { get; set; }
        
        [Encrypted]
        public string PubKey { get; set; }
        
        [Encrypted]
        public string ShortId { get; set; }
        
        [Encrypted]
        public string SpiderX { get; set; }

        /// <summary>
        /// PingResult and Json are NotMapped: whatever is written to them stays in memory and never
        /// reaches the database.
        /// </summary>
        [NotMapped]
        public string PingResult { get; set; }
        [NotMapped]
        public string Json { get; set; }
    
        [NotMapped]
        public string ProfileName => Remark;

        public object Clone() => MemberwiseClone();
    }
}
