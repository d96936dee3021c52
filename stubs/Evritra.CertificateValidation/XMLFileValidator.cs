// Stand-in for the maker's Evritra.CertificateValidation library, which no package registry
// serves. Written from its one caller, MainWindow.GetDynamicDisplayInfo: it checks the XML
// digital signature that a file carries.
using System;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace Evritra.CertificateValidation
{
    public enum TrustStatus
    {
        OK,
        NotTrusted
    }

    public class XMLFileValidator
    {
        /// <summary>
        /// OK only for well-formed XML with one enveloped signature whose single reference covers
        /// the whole document and which checks out against the key or certificate in its own
        /// KeyInfo. Anything else, a missing or unreadable file included, is NotTrusted.
        /// </summary>
        public TrustStatus GetTrustStatus(string xmlFilePath)
        {
            try
            {
                var document = new XmlDocument { PreserveWhitespace = true };
                document.Load(xmlFilePath);

                XmlNodeList signatures = document.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl);
                if (signatures.Count != 1)
                {
                    return TrustStatus.NotTrusted;
                }

                var signedXml = new SignedXml(document);
                signedXml.LoadXml((XmlElement)signatures[0]);
                if (signedXml.SignedInfo.References.Count != 1)
                {
                    return TrustStatus.NotTrusted;
                }

                var reference = (Reference)signedXml.SignedInfo.References[0];
                bool enveloped = false;
                foreach (Transform transform in reference.TransformChain)
                {
                    enveloped |= transform is XmlDsigEnvelopedSignatureTransform;
                }
                if (reference.Uri != string.Empty || !enveloped)
                {
                    return TrustStatus.NotTrusted;
                }

                return signedXml.CheckSignature() ? TrustStatus.OK : TrustStatus.NotTrusted;
            }
            catch (Exception)
            {
                return TrustStatus.NotTrusted;
            }
        }
    }
}
