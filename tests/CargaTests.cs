/*
 * xUnit tests that drive Principal through Ventana. One test loads the sample workbook and checks
 * the three grids and the mark radio buttons. The other loads a non-Excel file and a workbook
 * without the needed sheets, then lowers the available certificates to raise the balance warning.
 * Messages are checked by index in the order their boxes appeared.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace CargaArchivosVelbenia.Tests
{
    public class CargaTests
    {
        /// <summary>
        /// Both paths are resolved under the test output folder, so the fixtures must be copied
        /// there.
        /// </summary>
        internal static readonly string Ejemplo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EXCEL", "Ejemplo.xls");
        internal static readonly string Datos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Datos");

        [Fact]
        public void ExaminarLlenaLasTresHojasMarcadasYQuitarMarcarCambianLaMarca()
        {
            Ventana.Usar(ventana =>
            {
                ventana.Cargar(Ejemplo);

                DataGridView certificados = ventana.Control<DataGridView>("certificadoDataGridView");
                Assert.Equal(3, certificados.Rows.Count);
                Assert.Equal(5, ventana.Control<DataGridView>("productosXCertificadodataGridView").Rows.Count);
                Assert.Equal(5, ventana.Control<DataGridView>("productosXExportadordataGridView").Rows.Count);
                Assert.Equal(Ejemplo, ventana.Control<TextBox>("rutaArchivoTextBox").Text);
                // An empty list means no message box appeared during loading, because Ventana
                // records every one.
                Assert.Empty(ventana.Mensajes);
                Assert.False(certificados.Columns[0].ReadOnly);
                Assert.False(certificados.Columns[1].Visible);
                Assert.True(certificados.Columns[22].ReadOnly);
                Assert.Equal("1790098765001", certificados.Rows[0].Cells["NUMREGISTROEXPORTADOR"].Value);
                // Assert.Equal compares as object here, so it passes only if the cell holds a
                // double, not a decimal.
                Assert.Equal(250.5, ventana.Control<DataGridView>("productosXCertificadodataGridView").Rows[3].Cells["CANTIDADDECLARADA"].Value);

                Assert.All(Marcas(certificados), marca => Assert.True(marca));
                ventana.Control<RadioButton>("quitarRadioButton").PerformClick();
                Assert.All(Marcas(certificados), marca => Assert.False(marca));
                ventana.Control<RadioButton>("marcarRadioButton").PerformClick();
                Assert.All(Marcas(certificados), marca => Assert.True(marca));
            });
        }

        [Fact]
        public void ExaminarRechazaLoQueNoEsUnLibroXlsYAvisaDelSaldo()
        {
            string texto = Path.Combine(Datos, "Solicitud.txt");
            // The text file is rewritten on every run, so the Datos folder must already exist.
            File.WriteAllText(texto, "no es Excel");
            Ventana.Usar(ventana =>
            {
                ventana.Cargar(texto);
                Assert.Equal("Seleccione por favor un archivo Microsoft Excel.", ventana.Mensajes[0]);

                ventana.Cargar(Path.Combine(Datos, "SinHojas.xls"));
                Assert.StartsWith("El archivo seleccionado no se ajusta al formato requerido. El error es: No se encuentra la hoja 'PRODUCTOXCERTIFICADO$'", ventana.Mensajes[1]);
                // After a rejected file, the path box is cleared and the grid left unbound, so no
                // partial load remains.
                Assert.Equal("", ventana.Control<TextBox>("rutaArchivoTextBox").Text);
                Assert.Null(ventana.Control<DataGridView>("certificadoDataGridView").DataSource);

                // The lowered value lasts only for this window, since each Usar call reloads it
                // from the settings.
                ValoresInicio.Valores.CertificadosDisponibles = 2;
                ventana.Cargar(Ejemplo);
                Assert.StartsWith("El número de certificados a solicitar es mayor al saldo disponible", ventana.Mensajes[2]);
                // With 2 available and 3 rows, the warning appears but the rows are still loaded.
                Assert.Equal(3, ventana.Control<DataGridView>("certificadoDataGridView").Rows.Count);
            });
        }

        /// <summary>
        /// Casting each ENVIARSOLICITUD cell to bool throws if a cell holds no value.
        /// </summary>
        static bool[] Marcas(DataGridView certificados)
        {
            bool[] marcas = new bool[certificados.Rows.Count];
            for (int i = 0; i < marcas.Length; i++)
            {
                marcas[i] = (bool)certificados.Rows[i].Cells["ENVIARSOLICITUD"].Value;
            }
            return marcas;
        }
    }
}
