using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CargaArchivosVelbenia.Tests
{
    public class EnvioTests
    {
        /// <summary>
        /// Starts the web service stand-in at the address of the program's settings, with its own
        /// balance, and gives back the lines it prints once it has ended.
        /// </summary>
        static List<string> ConServicio(int saldo, Action pasos)
        {
            string direccion = new Uri(ConfigurationManager.AppSettings["UrlServicioWeb"]).GetLeftPart(UriPartial.Authority) + "/";
            ProcessStartInfo inicio = new ProcessStartInfo("mono", "ServicioWeb.exe " + direccion + " " + saldo)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            List<string> lineas = new List<string>();
            using (Process servicio = Process.Start(inicio))
            {
                lineas.Add(servicio.StandardOutput.ReadLine());
                try
                {
                    pasos();
                }
                finally
                {
                    servicio.Kill();
                }
                string linea;
                while ((linea = servicio.StandardOutput.ReadLine()) != null)
                {
                    lineas.Add(linea);
                }
            }
            return lineas;
        }

        static string Solicitud()
        {
            string solicitud = Path.Combine(Path.GetTempPath(), "Solicitud.xls");
            File.Copy(CargaTests.Ejemplo, solicitud, true);
            return solicitud;
        }

        [Fact]
        public void EnviarEmiteLosCertificadosYBajaElSaldo()
        {
            List<string> servicio = ConServicio(10, () => Ventana.Usar(ventana =>
            {
                ventana.Cargar(Solicitud());
                ventana.Pulsar("enviarButton");

                Assert.Equal(new[] { "El archivo excel ha sido enviado al SESA. Se realizarón 3 solicitudes. " }, ventana.Mensajes);
                DataGridView certificados = ventana.Control<DataGridView>("certificadoDataGridView");
                Assert.Equal("CF-000001", certificados.Rows[0].Cells["NUMEROCERTIFICADOEMISION"].Value);
                Assert.Equal("CF-000003", certificados.Rows[2].Cells["NUMEROCERTIFICADOEMISION"].Value);
                Assert.Equal("50 cajas de Rosa, 1200 tallos de Clavel", certificados.Rows[0].Cells["CANTIDADYPRODUCTO"].Value);
                Assert.Equal("Saldo: 22", ventana.Control<Label>("saldoLabel").Text);
            }));

            Assert.Contains("EliminaDatosTablaTempo: usuario 1790012345001operador, modo 0, filas 3", servicio);
        }
    }
}
