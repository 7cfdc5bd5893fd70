/*
 * Client proxy for the certificate service. Each method packs its arguments, in parameter order,
 * into the array passed to SoapHttpClientProtocol.Invoke, which sends a document-style SOAP
 * request to Url and returns the reply's values.
 */
namespace CargaArchivosVelbenia.VelbeniaServicioWeb
{
    using System.Configuration;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Proxy of the certificate web service. Its address is the UrlServicioWeb setting.
    /// </summary>
    [WebServiceBinding(Name = "SolicitarCertificadoServicioWebSoap", Namespace = "http://tempuri.org/")]
    public partial class SolicitarCertificadoServicioWeb : SoapHttpClientProtocol
    {
        public SolicitarCertificadoServicioWeb()
        {
            // The address is read again each time a proxy is constructed.
            this.Url = ConfigurationManager.AppSettings["UrlServicioWeb"];
        }

        [SoapDocumentMethod("http://tempuri.org/SolicitarCertificado", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public CertificadoDataSet SolicitarCertificado(CertificadoDataSet certificadoDs)
        {
            object[] results = this.Invoke("SolicitarCertificado", new object[] { certificadoDs });
            // The first element of the results is the operation's return value, a dataset sent
            // back by the service.
            return ((CertificadoDataSet)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/EliminaDatosTablaTempo", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public void EliminaDatosTablaTempo(string usuario, int modo)
        {
            // The operation returns nothing, so the results are discarded.
            this.Invoke("EliminaDatosTablaTempo", new object[] { usuario, modo });
        }
    }
}
