/*
 * Starts the WinForms program. Settings are copied into the shared ValoresInicio.Valores first,
 * and only then is the main window created and run. Ventana.Usar in the tests follows the same
 * order, calling CargarValores before constructing Principal.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace CargaArchivosVelbenia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            CargarValores();
            Application.EnableVisualStyles();
            // Must run before any window is created, because WinForms throws
            // InvalidOperationException once one exists.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Principal());
        }

        /// <summary>
        /// Fills ValoresInicio.Valores from the appSettings of the program's .config. The balance
        /// is both the shown Saldo and the certificates still available.
        /// </summary>
        internal static void CargarValores()
        {
            NameValueCollection config = ConfigurationManager.AppSettings;
            ValoresInicio valores = ValoresInicio.Valores;
            valores.NombreEmpresa = config["NombreEmpresa"];
            valores.NumeroRegistro = config["NumeroRegistro"];
            valores.NombreUsuario = config["NombreUsuario"];
            // A missing or non-numeric Saldo makes int.Parse throw, so startup stops before any
            // window appears.
            valores.Saldo = int.Parse(config["Saldo"]);
            // The decimal copy starts equal to Saldo but can be changed on its own, as CargaTests
            // does.
            valores.CertificadosDisponibles = valores.Saldo;

            // If CarpetaCatalogos is an absolute path, Path.Combine returns it unchanged and
            // ignores the base directory. For example, combining a base folder with "C:\Cat" gives
            // "C:\Cat". A missing setting makes Path.Combine throw.
            string catalogos = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, config["CarpetaCatalogos"]);
            valores.empresaFile = Path.Combine(catalogos, "Empresa.dat");
            valores.productoFile = Path.Combine(catalogos, "Producto.dat");
            valores.productoEmpresaFile = Path.Combine(catalogos, "ProductoEmpresa.dat");
            valores.declaracionAdicionalFile = Path.Combine(catalogos, "DeclaracionAdicional.dat");
            valores.cantidadDeclaradaFile = Path.Combine(catalogos, "CantidadDeclarada.dat");
            valores.paisFile = Path.Combine(catalogos, "Pais.dat");
            valores.puertoFile = Path.Combine(catalogos, "Puerto.dat");
            valores.sesaFile = Path.Combine(catalogos, "Sesa.dat");
            valores.productoQuimicoFile = Path.Combine(catalogos, "ProductoQuimico.dat");
            valores.tratamientoFile = Path.Combine(catalogos, "Tratamiento.dat");
        }
    }
}
