using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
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
                // This blocks until the process writes its first line, so the steps start only
                // after it has begun printing.
                lineas.Add(servicio.StandardOutput.ReadLine());
                try
                {
                    pasos();
                }
                finally
                {
                    // Kill sits in finally so a failing step doesn't leave the process holding the
                    // port. Output already written can still be read afterwards.
                    servicio.Kill();
                }
                string linea;
                // ReadLine returns null once the ended process's output is closed.
                while ((linea = servicio.StandardOutput.ReadLine()) != null)
                {
                    lineas.Add(linea);
                }
            }
            return lineas;
        }

        static string Solicitud()
        {
            // A copy is sent because the window refuses the Ejemplo path itself as sample data.
            // The overwrite flag lets reruns reuse the same file.
            string solicitud = Path.Combine(Path.GetTempPath(), "Solicitud.xls");
            File.Copy(CargaTests.Ejemplo, solicitud, true);
            return solicitud;
        }

        [Fact]
        public void EnviarEmiteLosCertificadosYBajaElSaldo()
        {
            // The service's balance of 10 covers all 3 certificates. The label drops from 25 to
            // 22, one per certificate issued.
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

            // After sending, one cleanup call covers all 3 rows, in mode 0, under the configured
            // user name.
            Assert.Contains("EliminaDatosTablaTempo: usuario 1790012345001operador, modo 0, filas 3", servicio);
        }
        [Fact]
        public void EnviarConPocoSaldoEmiteLosQueAlcanzanYCuentaLosRechazados()
        {
            // The service's balance of 2 covers only 2 of the 3 certificates, so the label goes
            // from 25 to 23.
            List<string> servicio = ConServicio(2, () => Ventana.Usar(ventana =>
            {
                ventana.Cargar(Solicitud());
                ventana.Pulsar("enviarButton");

                Assert.StartsWith("El archivo excel ha sido enviado al SESA. Se realizarón 2 solicitudes, y existieron 1 solicitudes que no se pudieron realizar por falta de saldo.", ventana.Mensajes[0]);
                DataGridView certificados = ventana.Control<DataGridView>("certificadoDataGridView");
                // The refused certificate gets no number but is still marked as requested.
                // Convert.ToString turns both null and DBNull into "".
                Assert.Equal("", Convert.ToString(certificados.Rows[2].Cells["NUMEROCERTIFICADOEMISION"].Value));
                Assert.Equal(true, certificados.Rows[2].Cells["CERTIFICADOSOLICITADO"].Value);
                Assert.Equal("Saldo: 23", ventana.Control<Label>("saldoLabel").Text);
            }));

            Assert.Contains("EliminaDatosTablaTempo: usuario 1790012345001operador, modo 0, filas 3", servicio);
        }

        [Fact]
        public void EnviarUnLibroInvalidoListaCadaErrorColoreaSuCeldaYNoEnvia()
        {
            // No server is started because a workbook that fails validation is never sent.
            Ventana.Usar(ventana =>
            {
                ventana.Cargar(Path.Combine(CargaTests.Datos, "Invalido.xls"));
                ventana.Pulsar("enviarButton");

                Assert.Equal(new[] { "El archivo excel no puede ser enviado al SESA porque no ha pasado la validación. Por favor verifique, corrija los errores, genere nuevamente el archivo y trate de enviarlo." }, ventana.Mensajes);
                List<string> errores = new List<string>();
                foreach (DataGridViewRow fila in ventana.Control<DataGridView>("erroresDataGridView").Rows)
                {
                    errores.Add((string)fila.Cells["DESCRIPCION"].Value);
                }
                // These are prefixes, since each message goes on past them; "9son" is the text as
                // the window writes it.
                string[] esperados =
                {
                    "El campo IDPAIS con el valor 99 ",
                    "El campo IDPUERTO con el valor 99 ",
                    "El campo IDSESA con el valor 99 ",
                    "El campo NUMREGISTROEXPORTADOR con el valor 0000000000001 ",
                    "El campo IDPRODUCTO con el valor 99 del archivo Excel no coincide",
                    "El campo IDCANTIDADDECLARADA con el valor 99 ",
                    "El campo IDDECLARACIONADICIONAL con el valor 2 ",
                    "El campo IDTRATAMIENTO con el valor 9 ",
                    "El campo IDPRODUCTOQUIMICO con el valor 100 ",
                    "Los productos enviados en el certificado con el secuencial 9son más de 14.",
                    "Debe enviar productos para el certificado con el secuencial 10.",
                    "El campo IDPRODUCTO con el valor 2 no está incluido en el listado de productos del certificado con el número de secuencial 11"
                };
                foreach (string esperado in esperados)
                {
                    Assert.Contains(errores, error => error.StartsWith(esperado));
                }

                DataGridView certificados = ventana.Control<DataGridView>("certificadoDataGridView");
                DataGridView productos = ventana.Control<DataGridView>("productosXCertificadodataGridView");
                // Every failing cell is painted Aqua, while the valid row 1 keeps its colour.
                Assert.Equal(Color.Aqua, certificados.Rows[0].Cells["IDPAIS"].Style.BackColor);
                Assert.Equal(Color.Aqua, certificados.Rows[7].Cells["IDPRODUCTOQUIMICO"].Style.BackColor);
                Assert.Equal(Color.Aqua, productos.Rows[4].Cells["IDPRODUCTO"].Style.BackColor);
                Assert.Equal(Color.Aqua, productos.Rows[6].Cells["IDDECLARACIONADICIONAL"].Style.BackColor);
                Assert.Equal(Color.Aqua, ventana.Control<DataGridView>("productosXExportadordataGridView").Rows[4].Cells["IDPRODUCTO"].Style.BackColor);
                Assert.NotEqual(Color.Aqua, certificados.Rows[1].Cells["IDPAIS"].Style.BackColor);
            });
        }

        [Fact]
        public void EnviarRechazaFechaDeVueloEjemploArchivoInexistenteYNadaSeleccionado()
        {
            Ventana.Usar(ventana =>
            {
                // A flight date two days ahead is refused. Tomorrow is set back before the next
                // steps so they fail only for their own reason.
                ventana.Control<DateTimePicker>("dtPFv").Value = DateTime.Today.AddDays(2);
                ventana.Pulsar("enviarButton");
                ventana.Control<DateTimePicker>("dtPFv").Value = DateTime.Today.AddDays(1);

                ventana.Cargar(CargaTests.Ejemplo);
                ventana.Pulsar("enviarButton");

                // The path is typed in directly, without loading, so only the existence check can
                // fail.
                ventana.Control<TextBox>("rutaArchivoTextBox").Text = "/tmp/NoExiste.xls";
                ventana.Pulsar("enviarButton");

                ventana.Cargar(Solicitud());
                // Clearing every mark leaves nothing to send.
                ventana.Control<RadioButton>("quitarRadioButton").PerformClick();
                ventana.Pulsar("enviarButton");

                // There is exactly one message per press, in the order pressed.
                Assert.Equal(new[]
                {
                    "Fecha de vuelo incorrecta...",
                    "No puede subir como datos reales el archivo de ejemplo que le da el sistema...",
                    "No se encuentra el archivo /tmp/NoExiste.xls",
                    "No se puede cargar el archivo debido a que este ya se subió, o no se ha seleccionado al menos un certificado para enviar."
                }, ventana.Mensajes);
            });
        }
        [Fact]
        public void EnviarSinServicioAvisaQueNoSePudoConectarLimpiaUnaVezYNoBajaElSaldo()
        {
            // In the service's place, a server that answers every call as unavailable and counts
            // the cleanup calls.
            int limpiezas = 0;
            // This server takes the service's own port, so no other server may be running during
            // this test.
            HttpListener caido = new HttpListener();
            caido.Prefixes.Add(new Uri(ConfigurationManager.AppSettings["UrlServicioWeb"]).GetLeftPart(UriPartial.Authority) + "/");
            caido.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext contexto = caido.GetContext();
                        if (contexto.Request.Headers["SOAPAction"].Contains("EliminaDatosTablaTempo"))
                        {
                            limpiezas++;
                        }
                        // A 503 makes every proxy call throw, both the request and the cleanup.
                        contexto.Response.StatusCode = 503;
                        contexto.Response.Close();
                    }
                }
                catch (Exception)
                {
                    // The server was closed.
                }
            }) { IsBackground = true }.Start();

            try
            {
                Ventana.Usar(ventana =>
                {
                    Label saldo = ventana.Control<Label>("saldoLabel");
                    ventana.Cargar(Solicitud());
                    ventana.Pulsar("enviarButton");

                    // The failure gives two messages, leaves the balance at 25 and closes the main
                    // form.
                    Assert.Equal(2, ventana.Mensajes.Count);
                    Assert.StartsWith("No se pudo conectar con el servidor del SESA.", ventana.Mensajes[0]);
                    Assert.Equal("El archivo excel no ha sido enviado al SESA.", ventana.Mensajes[1]);
                    Assert.Equal("Saldo: 25", saldo.Text);
                    Assert.True(ventana.Principal.IsDisposed);
                });
            }
            finally
            {
                // Closing frees the port for the other tests and makes GetContext throw, which
                // ends the thread.
                caido.Close();
            }
            // Cleanup is attempted exactly once even though that call also fails.
            Assert.Equal(1, limpiezas);
        }
    }
}
