/*
 * Runs the real Main on Ventana's STA thread. A timer, fired by the message loop that Main starts,
 * reads the labels of the first open form and presses btnC. The test passes only if Main then
 * returns within Ventana's 30 seconds.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CargaArchivosVelbenia.Tests
{
    public class InicioTests
    {
        [Fact]
        public void MainMuestraAgenciaSaldoYUsuarioYSalirTermina()
        {
            string agencia = null, saldo = null, usuario = null;
            Ventana.EnHiloDeVentanas(ventana =>
            {
                // This is the WinForms timer, so its Tick runs on the window thread and only once
                // Application.Run is pumping messages.
                Timer usuarioSimulado = new Timer { Interval = 200 };
                usuarioSimulado.Tick += (s, e) =>
                {
                    usuarioSimulado.Stop();
                    ventana.Principal = (Principal)Application.OpenForms[0];
                    agencia = ventana.Control<Label>("empresaLabel").Text;
                    saldo = ventana.Control<Label>("saldoLabel").Text;
                    usuario = ventana.Control<Label>("Usua").Text;
                    ventana.Pulsar("btnC");
                };
                usuarioSimulado.Start();
                // Main is private, so it is invoked through reflection.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            });

            Assert.Equal("Agencia: Agencia de Carga Andina", agencia);
            // The expected values depend on the test assembly's appSettings.
            Assert.Equal("Saldo: 25", saldo);
            Assert.Equal("1790012345001operador", usuario);
        }
    }
}
