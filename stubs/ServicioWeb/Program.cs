// Stand-in for the SESA certificate web service, which can't be had here: a small SOAP server on
// HttpListener with the two operations that the program's proxy calls. Its balance of
// certificates is its own, given at the start:
//   mono ServicioWeb.exe http://127.0.0.1:8731/ 10
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Xml;

namespace ServicioWeb
{
    static class Program
    {
        const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        const string Servicio = "http://tempuri.org/";

        static int saldo;
        static int emitidos;
        static readonly Dictionary<string, List<DataRow>> tablaTempo = new Dictionary<string, List<DataRow>>();

        static void Main(string[] args)
        {
            saldo = int.Parse(args[1]);
            HttpListener servidor = new HttpListener();
            servidor.Prefixes.Add(args[0]);
            servidor.Start();
            Console.WriteLine("Escuchando en " + args[0] + " con saldo " + saldo);
            while (true)
            {
                HttpListenerContext contexto = servidor.GetContext();
                XmlDocument solicitud = new XmlDocument();
                solicitud.Load(contexto.Request.InputStream);
                XmlElement operacion = (XmlElement)solicitud.GetElementsByTagName("Body", Soap)[0].FirstChild;

                contexto.Response.ContentType = "text/xml; charset=utf-8";
                using (XmlWriter respuesta = XmlWriter.Create(contexto.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
                {
                    respuesta.WriteStartElement("soap", "Envelope", Soap);
                    respuesta.WriteStartElement("soap", "Body", Soap);
                    respuesta.WriteStartElement(operacion.LocalName + "Response", Servicio);
                    if (operacion.LocalName == "SolicitarCertificado")
                    {
                        DataSet certificados = SolicitarCertificado(operacion);
                        respuesta.WriteStartElement("SolicitarCertificadoResult", Servicio);
                        certificados.WriteXmlSchema(respuesta);
                        certificados.WriteXml(respuesta, XmlWriteMode.DiffGram);
                        respuesta.WriteEndElement();
                    }
                    else
                    {
                        EliminaDatosTablaTempo(operacion["usuario"].InnerText, int.Parse(operacion["modo"].InnerText));
                    }
                    respuesta.WriteEndDocument();
                }
                contexto.Response.Close();
            }
        }

        /// <summary>
        /// In order, every row marked for sending that has no emission number is requested. While
        /// the balance lasts it gets the next certificate number; past it, its number stays empty.
        /// Each requested row is kept in the temporary table under its USUARIO.
        /// </summary>
        static DataSet SolicitarCertificado(XmlElement operacion)
        {
            DataSet certificados = new DataSet();
            certificados.ReadXmlSchema(new XmlNodeReader(operacion.GetElementsByTagName("schema", "http://www.w3.org/2001/XMLSchema")[0]));
            certificados.ReadXml(new XmlNodeReader(operacion.GetElementsByTagName("diffgram", "urn:schemas-microsoft-com:xml-diffgram-v1")[0]), XmlReadMode.DiffGram);

            foreach (DataRow fila in certificados.Tables["CERTIFICADOFITOSANITARIO"].Rows)
            {
                if (!(bool)fila["ENVIARSOLICITUD"] || (fila["NUMEROCERTIFICADOEMISION"] as string ?? "") != "")
                {
                    continue;
                }
                fila["CERTIFICADOSOLICITADO"] = true;
                if (saldo > 0)
                {
                    saldo--;
                    fila["NUMEROCERTIFICADOEMISION"] = string.Format("CF-{0:D6}", ++emitidos);
                }
                string usuario = fila["USUARIO"].ToString();
                if (!tablaTempo.ContainsKey(usuario))
                {
                    tablaTempo[usuario] = new List<DataRow>();
                }
                tablaTempo[usuario].Add(fila);
            }
            Console.WriteLine("SolicitarCertificado: emitidos " + emitidos + ", saldo " + saldo);
            return certificados;
        }

        static void EliminaDatosTablaTempo(string usuario, int modo)
        {
            int filas = tablaTempo.ContainsKey(usuario) ? tablaTempo[usuario].Count : 0;
            tablaTempo.Remove(usuario);
            Console.WriteLine("EliminaDatosTablaTempo: usuario " + usuario + ", modo " + modo + ", filas " + filas);
        }
    }
}
