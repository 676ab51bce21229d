/*
 * Wraps a loaded plug-in object with its file location and decides the signing level it is
 * granted. The constructor stores the file details and the instance, then asks the instance for
 * its ISignature, checks that signature against the file name with the key chosen by the claimed
 * key type, and, if it passes, sends the file name, version and an MD5 file hash to a widget
 * service. A failed check, a rejecting answer or an exception in the service step leaves the level
 * at None. The interface properties all cast the same instance to each optional plug-in interface,
 * returning null when it does not implement it. RalvobexSignature holds the keys and hashing
 * helpers used by these checks.
 */
using System;
using System.Text;
using System.IO;
using Ralvobex.ContentSharing.Plugin;
using Sylelor.ContentSharing.ZWSAPI.WidgetService;

namespace Ralvobex.ContentSharing.PluginHost
{
    public class RalvobexPlugin
    {
        /// <summary>
        /// The plug-in object; every interface property below casts this one reference.
        /// </summary>
        private object instance;
        private bool enable;
        private string filepath;
        private string filename;
        /// <summary>
        /// Written only in the constructor; stays None unless both the signature check and the
        /// service check succeed.
        /// </summary>
        private SignatureKeyType keytype;


        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }

        public string FilePath
        {
            get
            {
                return filepath;
            }
        }

        public string FileName
        {
            get
            {
                return filename;
            }
        }

        public SignatureKeyType KeyType
        {
            get
            {
                return keytype;
            }
        }

        public RalvobexPlugin(FileInfo fi, object ob)
        {
            filepath = fi.FullName;
            filename = fi.Name;
            // Must be assigned before the check below, because Signature reads this field.
            instance = ob;
            enable = true;

            keytype = SignatureKeyType.None;

            // The signed text is the file name alone, so renaming the file changes what is
            // verified; an unsupported key type or malformed Base64 makes Verify return false.
            if (Signature != null && RalvobexSignature.Verify(Signature.KeyType, filename, Signature.Signature))
            {
                keytype = Signature.KeyType;
                try{
                    var ws = new WidgetService();
                    var param = new PluginVerifyModel();
                    param.FileName = filename;
                    // If the instance does not implement IPlugin, Plugin is null and this throws,
                    // which the catch turns into level None.
                    param.Version = Plugin.Version;
                    // Opens and hashes the file on disk; an I/O error here also ends in the catch.
                    param.HashCode = RalvobexSignature.GetFileHash(filepath);
                    param.IsVerified = false;
                    var resultModel = ws.PluginVerify(new PluginVerifyModel[] {param});
                    // Only an answer that confirms this one plug-in keeps its signed level.
                    if (resultModel == null || resultModel.Length != 1 || resultModel[0].IsVerified == false)
                    {
                        keytype = SignatureKeyType.None;
                    }
                    
                }catch (Exception){
                    keytype = SignatureKeyType.None;
                }
            }
        }

        private T GetInterface<T>()
        {
            // Returns default(T), which is null for the interface types used here, when the object
            // does not implement T.
            if (instance != null && instance is T)
            {
                return (T)instance;
            }
            return default(T);
        }

        public IPlugin Plugin
        {
            get
            {
                return GetInterface<IPlugin>();
            }
        }

        public IConfigable Configable
        {
            get
            {
                return GetInterface<IConfigable>();
            }
        }

        public ISignature Signature
        {
            get
            {
                return GetInterface<ISignature>();
            }
        }

        public IRunable Runable
        {
            get
            {
                return GetInterface<IRunable>();
            }
        }

        public IEvtShareNew EvtShareNew
        {
            get
            {
                return GetInterface<IEvtShareNew>();
            }
        }

        public IEvtShareEdit EvtShareEdit
        {
            get
            {
                return GetInterface<IEvtShareEdit>();
            }
        }

        public IEvtShareDel EvtShareDel
        {
            get
            {
                return GetInterface<IEvtShareDel>();
            }
        }

        public IEvtStat EvtStat
        {
            get
            {
                return GetInterface<IEvtStat>();
            }
        }

        public IEvtGroup EvtGroup
        {
            get
            {
                return GetInterface<IEvtGroup>();
            }
        }

        public IEvtContact EvtContact
        {
            get
            {
                return GetInterface<IEvtContact>();
            }
        }

        public IEvtPlugin EvtPlugin
        {
            get
            {
                return GetInterface<IEvtPlugin>();
            }
        }

    }

    class RalvobexSignature
    {
        const string RalvobexPublicKey = "<RSAKeyValue><Modulus>tP0XR2MV8dWPd1dJbYev/aKQ4st7YcwTKMX0rjohtYKhEd4/QGD4DnEE2ThQpz6VMANSVbYCV6Xk9dQUOzFSKES8gkOSklAc8tRq9xV3DNyqu50ZIbyhNVIGObpoQIiAGHZ7SlDt5S8SaBtiXMdx8FnrwvM+51N46RrC58Zafrk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        const string CertificationPublicKey = "<RSAKeyValue><Modulus>nsK+OyW19qC9IdbVdbYvfIy5fTSkAtOC7+3JlTDaHE0AI0yyWhOAgdCT7wW1wlVovuxvTRV2ZIUf29yvfWkrLGJd+SOtuofJ890XYXSc2lCXAY/afSE96LVs6ra4CsBL0AwCGYZJfc9KzDJ86PackAK1HEjW9qxFSXIH2I777P0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        private RalvobexSignature()
        {
        }

        private static byte[] GetHash(string txt)
        {
            try
            {
                // Create by name can return null; ComputeHash then throws and the catch returns
                // null.
                System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Security.Cryptography.HashAlgorithm.Create("MD5");
                // Encoding.Unicode is UTF-16 little-endian, so "ab" is hashed as the four bytes 61
                // 00 62 00.
                return hashAlgorithm.ComputeHash(System.Text.Encoding.Unicode.GetBytes(txt));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static bool Verify(string publicKey, string txt, string data)
        {
            try
            {
                var provider = new System.Security.Cryptography.RSACryptoServiceProvider();
                // Loads the RSA public key from its XML form.
                provider.FromXmlString(publicKey);

                var deformatter = new System.Security.Cryptography.RSAPKCS1SignatureDeformatter(provider);
                // Must match GetHash, which also uses MD5.
                deformatter.SetHashAlgorithm("MD5");

                var hash = GetHash(txt);

                var signature = Convert.FromBase64String(data);

                // If GetHash returned null, this throws and the catch yields false instead of an
                // error.
                return deformatter.VerifySignature(hash, signature);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Verify(SignatureKeyType keyType, string txt, string signature)
        {
            try
            {
                bool result = false;

                // SignatureKeyType.None and any other value have no case, so result stays false.
                switch (keyType)
                {
                    case SignatureKeyType.Ralvobex:
                        result = Verify(RalvobexPublicKey, txt, signature);
                        break;
                    case SignatureKeyType.Certification:
                        result = Verify(CertificationPublicKey, txt, signature);
                        break;
                }
                return result;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Unlike the other helpers, this one does not catch: a missing or locked file throws to
        /// the caller.
        /// </summary>
        public static string GetFileHash(string filePath)
        {
            using (var fs = File.OpenRead(filePath))
            {
                System.Security.Cryptography.HashAlgorithm hashAlgorithm = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] hashBytes = hashAlgorithm.ComputeHash(fs);

                // BitConverter.ToString writes uppercase hex pairs joined by dashes, e.g. bytes
                // 0x0A, 0xFF become "0A-FF" and then "0AFF"; a 16-byte MD5 gives 32 characters.
                String hashString = BitConverter.ToString(hashBytes).Replace("-", "");

                return hashString;
            }
        }
    }
}
