/*
 * Loads three sheets of an Excel workbook into a CertificadoDataSet over OLE DB and shows them in
 * grids. The user marks certificate rows to send, then each marked certificate that has no issue
 * number is checked, along with its product rows, against catalog DataSets decrypted from local
 * files. If every check passes, the whole DataSet goes to a web service. buscarArchivoButton_Click
 * fills certificadoDs; enviarButton_Click checks the flight date and file, then
 * ValidarDatosCertificado calls SubirXML, runs the Validar* lookups and gathers numbered errors
 * before handing off to EnviarArchivo. Session values such as registration number, balance,
 * available certificates and catalog paths live in ValoresInicio.Valores, which this form both
 * reads and updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Data.OleDb;
using CargaArchivosVelbenia.VelbeniaServicioWeb;
using System.Diagnostics;
using System.Reflection;

namespace CargaArchivosVelbenia
{
    public partial class Principal : Form
    {
        /// <summary>
        /// Holds the three loaded sheets bound to the grids. It is replaced by a new instance on
        /// every file pick and again by the service reply after a send, so the radio button
        /// handlers always act on whichever instance is current.
        /// </summary>
        CertificadoDataSet certificadoDs = new CertificadoDataSet();        
        /// <summary>
        /// Catalog DataSets are filled by SubirXML at the start of each validation. Every Validar*
        /// method does a linear scan of one of them, so an empty catalog makes its check fail for
        /// every value.
        /// </summary>
        EmpresaDataSet dsEmpresa = new EmpresaDataSet();
        ProductoDataSet dsProducto = new ProductoDataSet();
        public ProductoEmpresaDataSet dsProductoEmpresa = new ProductoEmpresaDataSet();
        DeclaracionAdicionalDataSet dsDeclaracion = new DeclaracionAdicionalDataSet();
        CantidadDeclaradaDataSet dsCantidad = new CantidadDeclaradaDataSet();
        PaisDataSet dsPais = new PaisDataSet();
        PuertoDataSet dsPuerto = new PuertoDataSet();
        SESADataSet dsSesa = new SESADataSet();
        ProductosQuimicosDataSet dsProductoQuimico = new ProductosQuimicosDataSet();
        TratamientoDataSet dsTratamiento = new TratamientoDataSet();   
        /// <summary>
        /// Product IDs listed in PRODUCTOXCERTIFICADO for the certificate being checked. It is
        /// rebuilt for each certificate and then used to require that every PRODUCTOXEXPORTADOR row
        /// of that same certificate names one of these products.
        /// </summary>
        List<int> productosPorCertificado;
     
        public Principal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the DataSet and all four grids before the dialog opens, so cancelling the dialog
        /// leaves the form empty rather than showing the previous file. Errors from the sheet reads
        /// are reported as a format problem by the inner catch; anything else falls to the outer
        /// catch.
        /// </summary>
        private void buscarArchivoButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A fresh DataSet keeps rows from a previously loaded file from mixing with the
                // new ones.
                certificadoDs = new CertificadoDataSet();

                certificadoDataGridView.DataSource = null;
                productosXCertificadodataGridView.DataSource = null;
                productosXExportadordataGridView.DataSource = null;
                erroresDataGridView.DataSource = null;

                // Switching the radio buttons raises their CheckedChanged handlers, but they loop
                // over the new, still empty DataSet, so only the radio state is reset here. Rows
                // are marked explicitly after the load.
                marcarRadioButton.Checked = true;

                DialogResult respuesta = openFileDialog1.ShowDialog();
                if (respuesta == DialogResult.OK)
                {
                    rutaArchivoTextBox.Text = openFileDialog1.FileName;
                    // ExisteArchivo shows its own message when the path is blank, missing or not
                    // .xls, so nothing else is reported here.
                    if (ExisteArchivo())
                    {
                        try
                        {       
                            // The Jet 4.0 provider with 'Excel 8.0' reads the older .xls format.
                            // HDR=YES takes the first sheet row as column names, and Fill matches
                            // those names to the typed table's columns.
                            string cadena = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + rutaArchivoTextBox.Text + "; Extended Properties='Excel 8.0;HDR=YES'";
                            OleDbConnection conn = new OleDbConnection(cadena);
                            // The "[NAME$]" form addresses a worksheet by its name. A missing
                            // sheet makes Fill throw, which lands in the catch below. Fill opens
                            // the closed connection itself and closes it again after each read.
                            OleDbDataAdapter da = new OleDbDataAdapter("Select * From [CERTIFICADOFITOSANITARIO$]", conn);
                            da.Fill(certificadoDs.CERTIFICADOFITOSANITARIO);

                            da = new OleDbDataAdapter("Select * From [PRODUCTOXCERTIFICADO$]", conn);
                            da.Fill(certificadoDs.PRODUCTOXCERTIFICADO);

                            da = new OleDbDataAdapter("Select * From [PRODUCTOXEXPORTADOR$]", conn);
                            da.Fill(certificadoDs.PRODUCTOXEXPORTADOR);

                            // Binding after the fill lets each grid generate its columns from the
                            // typed table's schema, which ColumnasReadOnly then addresses by
                            // position.
                            certificadoDataGridView.DataSource = certificadoDs.CERTIFICADOFITOSANITARIO;
                            productosXCertificadodataGridView.DataSource = certificadoDs.PRODUCTOXCERTIFICADO;
                            productosXExportadordataGridView.DataSource = certificadoDs.PRODUCTOXEXPORTADOR;
                            erroresDataGridView.DataSource = null;

                            // This must come after the binding, because it indexes the generated
                            // columns. A table with fewer than 23 columns throws here, and that is
                            // reported as a format error.
                            ColumnasReadOnly();
                            // Every certificate row is marked for sending by default. The user
                            // unmarks rows in the grid or with the radio buttons.
                            foreach (CertificadoDataSet.CERTIFICADOFITOSANITARIORow row in certificadoDs.CERTIFICADOFITOSANITARIO)
                            {
                                row.ENVIARSOLICITUD = true;
                            }

                            // Compares the number of loaded rows, not the number of marked rows,
                            // with the certificates available. It only warns, and loading
                            // continues.
                            if (certificadoDs.CERTIFICADOFITOSANITARIO.Rows.Count > ValoresInicio.Valores.CertificadosDisponibles)
                            {
                                MessageBox.Show(@"El número de certificados a solicitar es mayor al saldo disponible, por favor desmarque los que no necesita enviar, o sino automáticamente el sistema le tomara los primeros hasta donde le alcance su saldo.", "Velbenia", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                        catch (Exception ex)
                        {
                            // With the path cleared, a later send stops in ExisteArchivo with the
                            // "select a file" message.
                            rutaArchivoTextBox.Text = "";
                            DialogResult result = MessageBox.Show(this, "El archivo seleccionado no se ajusta al formato requerido. El error es: " + ex.Message + Environment.NewLine +
                                ". El archivo Excel debe tener las hojas: CERTIFICADOFITOSANITARIO, PRODUCTOXCERTIFICADO y PRODUCTOXEXPORTADOR con las columnas correctas." + Environment.NewLine +
                                "¿Desea ver un archivo de ejemplo?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                            if (result == DialogResult.Yes)
                            {
                                string directorioActual = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                                directorioActual = directorioActual.Remove(0, 6);
                                string archivoFinal = directorioActual + @"\EXCEL\Ejemplo.xls";
                                FileInfo archivoInfo = new FileInfo(archivoFinal);
                                if (archivoInfo.Exists)
                                {
                                    // Passing a document path to Process.Start opens it with the
                                    // program associated with .xls files.
                                    Process.Start(archivoInfo.FullName);
                                }
                                else
                                {
                                    MessageBox.Show("No se encuentra el archivo de ejemplo.");
                                }
                            }                            
                        }                        
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures outside the sheet reads, such as the dialog itself or the file
                // checks. As with the inner catch, the path is cleared so a stale name cannot be
                // sent.
                rutaArchivoTextBox.Text = "";
                MessageBox.Show("Se produjo un error al abrir el archivo. " + Environment.NewLine +
                    "El error es:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Works by position: column 0 stays editable, columns 1 to 22 become read-only and column
        /// 1 is hidden. Any change to the typed table's column order shifts which column each line
        /// affects.
        /// </summary>
        private void ColumnasReadOnly()
        {
            certificadoDataGridView.Columns[0].ReadOnly = false;
            certificadoDataGridView.Columns[1].ReadOnly = true;
            certificadoDataGridView.Columns[1].Visible = false;
            certificadoDataGridView.Columns[2].ReadOnly = true;
            certificadoDataGridView.Columns[3].ReadOnly = true;
            certificadoDataGridView.Columns[4].ReadOnly = true;
            certificadoDataGridView.Columns[5].ReadOnly = true;
            certificadoDataGridView.Columns[6].ReadOnly = true;
            certificadoDataGridView.Columns[7].ReadOnly = true;
            certificadoDataGridView.Columns[8].ReadOnly = true;
            certificadoDataGridView.Columns[9].ReadOnly = true;
            certificadoDataGridView.Columns[10].ReadOnly = true;
            certificadoDataGridView.Columns[11].ReadOnly = true;
            certificadoDataGridView.Columns[12].ReadOnly = true;
            certificadoDataGridView.Columns[13].ReadOnly = true;
            certificadoDataGridView.Columns[14].ReadOnly = true;
            certificadoDataGridView.Columns[15].ReadOnly = true;
            certificadoDataGridView.Columns[16].ReadOnly = true;
            certificadoDataGridView.Columns[17].ReadOnly = true;
            certificadoDataGridView.Columns[18].ReadOnly = true;
            certificadoDataGridView.Columns[19].ReadOnly = true;
            certificadoDataGridView.Columns[20].ReadOnly = true;
            certificadoDataGridView.Columns[21].ReadOnly = true;
            certificadoDataGridView.Columns[22].ReadOnly = true;
        }
        
        /// <summary>
        /// Fills each catalog DataSet by decrypting its file from the paths in
        /// ValoresInicio.Valores. The first failure shows one message and skips the remaining
        /// files. The caller then validates with whatever was loaded.
        /// </summary>
        private void SubirXML()
        {
            try
            {
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.empresaFile, dsEmpresa);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.productoFile, dsProducto);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.productoEmpresaFile, dsProductoEmpresa);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.declaracionAdicionalFile, dsDeclaracion);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.cantidadDeclaradaFile, dsCantidad);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.paisFile, dsPais);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.puertoFile, dsPuerto);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.sesaFile, dsSesa);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.productoQuimicoFile, dsProductoQuimico);
                Encriptacion.DecryptDataSet(ValoresInicio.Valores.tratamientoFile, dsTratamiento);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Se produjo un error al validar el archivo. El error es:" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Only rows that are marked and have an empty NUMEROCERTIFICADOEMISION are checked. The
        /// three flags start true and only ever become false, so a single failing certificate
        /// blocks sending the whole file. Every failure adds a numbered ERROR row, numbered 1, 2,
        /// 3… across all certificates, and highlights the offending grid cell. All checks for a
        /// certificate run even after one fails, so the user sees every error at once.
        /// </summary>
        private void ValidarDatosCertificado()
        {
            // Catalogs are reloaded on every send, so each validation uses the current content of
            // the files.
            SubirXML();

            bool certificadoValidado = true;
            bool exportadorValidado = true;
            bool productoValidado=true;

            // These counters map DataTable rows to grid rows for highlighting. The certificate
            // counter steps once per certificate. The product and exporter counters step once per
            // child row, in the order Select returns them, so they line up with the grids when
            // each sheet lists its rows grouped by certificate in the same order as the
            // certificate sheet.
            int rowIdCertificado = 0;
            int rowIdProducto = 0;
            int rowIdExportador = 0;

            int numErrores = 0;
            ErroresDataSet erroresDataSet = new ErroresDataSet();

            bool certificadosSeleccionados = false;

            foreach (CertificadoDataSet.CERTIFICADOFITOSANITARIORow certificadoRow in certificadoDs.CERTIFICADOFITOSANITARIO)
            {
                // Rows that already carry an issue number are skipped. After a successful send the
                // reply fills in that number, so those rows are not requested again.
                if(certificadoRow.ENVIARSOLICITUD && certificadoRow.NUMEROCERTIFICADOEMISION==string.Empty)
                {
                    // The flight date and the user label are written into the row before the
                    // checks, so they travel with it to the service. The date text follows the
                    // current culture's format.
                    certificadoRow.FECHAEMISION = dtPFv.Value.ToString();
                    certificadoRow.USUARIO = Usua.Text;

                    StringBuilder productos = new StringBuilder();
                    StringBuilder cantidadesdeclaradas = new StringBuilder();

                    // The filter is built from the row's sequential number. The cast to the typed
                    // row array works because a typed DataTable makes Select return arrays of its
                    // own row class.
                    CertificadoDataSet.PRODUCTOXCERTIFICADORow[] filaProductoXCertificado = (CertificadoDataSet.PRODUCTOXCERTIFICADORow[])certificadoDs.PRODUCTOXCERTIFICADO.Select(@"SECUENCIALCERTIFICADO =" + certificadoRow.SECUENCIALCERTIFICADO.ToString());
                    // Accepts 1 to 14 product rows per certificate. For example, 15 rows add the
                    // first error and 0 rows add the second.
                    if (filaProductoXCertificado.Length>14) //solo admite hasta 14 productos
                    {
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "Los productos enviados en el certificado con el secuencial " + certificadoRow.SECUENCIALCERTIFICADO.ToString() + "son más de 14. Debe enviar hasta 14 productos.");
                        productoValidado = false;
                    }
                    if (filaProductoXCertificado.Length == 0)
                    {
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "Debe enviar productos para el certificado con el secuencial " + certificadoRow.SECUENCIALCERTIFICADO.ToString() + ". Debe enviar al menos 1 producto.");
                        productoValidado = false;
                    }
                    productosPorCertificado = new List<int>();

                    foreach (CertificadoDataSet.PRODUCTOXCERTIFICADORow productoXCertificadoRow in filaProductoXCertificado)
                    {                       
                        string nombreProducto = "";
                        // The ID is recorded before it is validated, so an unknown product still
                        // counts as listed for the exporter-row check below.
                        productosPorCertificado.Add(productoXCertificadoRow.IDPRODUCTO);
                        //validamos el ID del producto
                        if (!ValidarIdProducto(productoXCertificadoRow.IDPRODUCTO, ref nombreProducto, productos))
                        {
                            // Highlights the grid row at rowIdProducto, the running index across
                            // all product rows seen so far.
                            productoValidado = false;
                            productosXCertificadodataGridView.Rows[rowIdProducto].Cells["IDPRODUCTO"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTO con el valor " + productoXCertificadoRow.IDPRODUCTO + " del archivo Excel no coincide con ninguno de los campos IDPRODUCTO de la tabla de catalogos del SESA.");
                        }
                        //verificamos que el producto pertenezca al exportador que consolida el certificado
                        if (certificadoRow.NUMREGISTROEXPORTADOR == ValoresInicio.Valores.NumeroRegistro)
                        {
                            // The ownership check runs here only when the certificate's exporter
                            // is the logged-in registration number. For other exporters, ownership
                            // is checked through their PRODUCTOXEXPORTADOR rows.
                            if (!ValidarIdProductoXExportador(productoXCertificadoRow.IDPRODUCTO, ValoresInicio.Valores.NumeroRegistro))
                            {
                                numErrores++;
                                erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTO con el valor " + productoXCertificadoRow.IDPRODUCTO + " del certificado con secuencial " + certificadoRow.SECUENCIALCERTIFICADO + " no pertenece al exportador que consolida el certificado.");
                                productoValidado = false;
                            }
                        }
                        
                        //validamos el ID de cantidad declarada
                        if (!ValidarIdCantidadDeclarada(productoXCertificadoRow.IDCANTIDADDECLARADA, nombreProducto, productoXCertificadoRow.CANTIDADDECLARADA, cantidadesdeclaradas))
                        {
                            // If the product lookup above failed, nombreProducto is still empty,
                            // so the quantity text reads "… de " with no product name.
                            productoValidado = false;
                            productosXCertificadodataGridView.Rows[rowIdProducto].Cells["IDCANTIDADDECLARADA"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDCANTIDADDECLARADA con el valor " + productoXCertificadoRow.IDCANTIDADDECLARADA + " del archivo Excel no coincide con ninguno de los campos IDCANTIDADDECLARADA de la tabla de catalogos del SESA.");
                        }
                        //validamos el ID de declaracion adicional
                        if (!ValidarIdDeclaracionAdicional(productoXCertificadoRow.IDDECLARACIONADICIONAL, productoXCertificadoRow.IDPRODUCTO, certificadoRow.IDPAIS))
                        {
                            // An ID of -1 means no additional declaration and always passes. Any
                            // other ID must match the product and the certificate's country in the
                            // same catalog row.
                            productoValidado = false;
                            productosXCertificadodataGridView.Rows[rowIdProducto].Cells["IDDECLARACIONADICIONAL"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDDECLARACIONADICIONAL con el valor " + productoXCertificadoRow.IDDECLARACIONADICIONAL + " del archivo Excel no coincide con los campos IDDECLARACIONADICIONAL de la tabla de catalogos del SESA, no pertenece al producto, ni al país.");
                        }
                        // Steps once for every product row, whether it passed or failed, to stay
                        // in line with the grid.
                        rowIdProducto++;
                    }                    

                    // Exporter rows are found for the same certificate by the same
                    // sequential-number filter.
                    CertificadoDataSet.PRODUCTOXEXPORTADORRow[] filaProductoXExportador = (CertificadoDataSet.PRODUCTOXEXPORTADORRow[])certificadoDs.PRODUCTOXEXPORTADOR.Select(@"SECUENCIALCERTIFICADO =" + certificadoRow.SECUENCIALCERTIFICADO.ToString());
                    if (filaProductoXExportador.Length == 0)
                    {
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "El certificado con el número de secuencial " + certificadoRow.SECUENCIALCERTIFICADO + " debe tener al menos un registro en la hoja PRODUCTOXEXPORTADOR.");
                        exportadorValidado = false;                        
                    }

                    foreach (CertificadoDataSet.PRODUCTOXEXPORTADORRow productoXExportadorRow in filaProductoXExportador)
                    {
                        bool productoIncluido=false;
                        // Marks the row as included if its product appears anywhere in this
                        // certificate's product list. Duplicates in the list do not matter.
                        foreach (int productoPorCertificado in productosPorCertificado)
                        {
                            if (productoPorCertificado == productoXExportadorRow.IDPRODUCTO)
                            {
                                productoIncluido = true;
                            }
                        }
                        if (!productoIncluido)
                        { 
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTO con el valor " + productoXExportadorRow.IDPRODUCTO + " no está incluido en el listado de productos del certificado con el número de secuencial " + productoXExportadorRow.SECUENCIALCERTIFICADO.ToString());
                            exportadorValidado = false;
                        }                        
                        //validamos el ID del producto
                        if (!ValidarIdProducto(productoXExportadorRow.IDPRODUCTO))
                        {
                            // Both this check and the ownership check below color the same
                            // IDPRODUCTO cell, so one colored cell may stand for either failure.
                            exportadorValidado = false;
                            productosXExportadordataGridView.Rows[rowIdExportador].Cells["IDPRODUCTO"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTO con el valor " + productoXExportadorRow.IDPRODUCTO + " del archivo Excel no coincide con ninguno de los campos IDPRODUCTO de la tabla de catalogos del SESA.");
                        }
                        //validamos el ID del producto con el numero de registro del exportador
                        if (!ValidarIdProductoXExportador(productoXExportadorRow.IDPRODUCTO, productoXExportadorRow.NUMREGISTROEXPORTADOR))
                        {
                            exportadorValidado = false;
                            productosXExportadordataGridView.Rows[rowIdExportador].Cells["IDPRODUCTO"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTO con el valor " + productoXExportadorRow.IDPRODUCTO + " del archivo Excel no pertenece al exportador con número de registro " + productoXExportadorRow.NUMREGISTROEXPORTADOR + ".");
                        }
                        //validamos el num de registro de exportador
                        if (!ValidarNumRegistro(productoXExportadorRow.NUMREGISTROEXPORTADOR))
                        {
                            exportadorValidado = false;
                            productosXExportadordataGridView.Rows[rowIdExportador].Cells["NUMREGISTROEXPORTADOR"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo NUMREGISTROEXPORTADOR con el valor " + productoXExportadorRow.NUMREGISTROEXPORTADOR + " del archivo Excel no coincide con ninguno de los campos NUMREGISTROEXPORTADOR de la tabla de catalogos del SESA.");
                        }
                        // Like rowIdProducto, this steps on every exporter row regardless of the
                        // outcome.
                        rowIdExportador++;
                    }

                    //aqui terminan las validaciones de producto y cantidad declarada
                    certificadoRow.NUMREGISTROENCARGADO = ValoresInicio.Valores.NumeroRegistro;
                    // Each lookup appended its entry followed by ", ". Removing the last two
                    // characters drops the trailing separator, so "A, B, " becomes "A, B". When
                    // nothing was appended, the column is left as loaded.
                    if (cantidadesdeclaradas.Length > 0)
                    {
                        certificadoRow.CANTIDADYPRODUCTO = cantidadesdeclaradas.ToString().Remove(cantidadesdeclaradas.Length - 2, 2);
                    }
                    if (productos.Length > 0)
                    {
                        certificadoRow.NOMBREBOTANICO = productos.ToString().Remove(productos.Length - 2, 2);
                    }
                    //ahora si empezamos la validacion del certificado

                    //validamos el ID de país
                    if (!ValidarIdPais(certificadoRow.IDPAIS))
                    {
                        // Certificate-level checks still run when product checks have failed, so
                        // all of a certificate's errors are listed together.
                        certificadoValidado = false;
                        certificadoDataGridView.Rows[rowIdCertificado].Cells["IDPAIS"].Style.BackColor = Color.Aqua;
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPAIS con el valor " + certificadoRow.IDPAIS + " del archivo Excel no coincide con ninguno de los campos IDPAIS de la tabla de catalogos del SESA. Por favor verifique los valores de las celdas señaladas.");
                    }

                    //validamos el ID de puerto
                    if (!ValidarIdPuerto(certificadoRow.IDPUERTO))
                    {
                        certificadoValidado = false;
                        certificadoDataGridView.Rows[rowIdCertificado].Cells["IDPUERTO"].Style.BackColor = Color.Aqua;
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPUERTO con el valor " + certificadoRow.IDPUERTO + " del archivo Excel no coincide con ninguno de los campos IDPUERTO de la tabla de catalogos del SESA o no pertenece al pais con el que se está enviando. Por favor verifique los valores de las celdas señaladas.");
                    }

                    //validamos el ID sesa
                    if (!ValidarIdSesa(certificadoRow.IDSESA))
                    {
                        certificadoValidado = false;
                        certificadoDataGridView.Rows[rowIdCertificado].Cells["IDSESA"].Style.BackColor = Color.Aqua;
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDSESA con el valor " + certificadoRow.IDSESA + " del archivo Excel no coincide con ninguno de los campos IDSESA de la tabla de catalogos del SESA.");
                    }

                    //validamos el numero de registro del exportador
                    if (!ValidarNumRegistro(certificadoRow.NUMREGISTROEXPORTADOR))
                    {
                        certificadoValidado = false;
                        certificadoDataGridView.Rows[rowIdCertificado].Cells["NUMREGISTROEXPORTADOR"].Style.BackColor = Color.Aqua;
                        numErrores++;
                        erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo NUMREGISTROEXPORTADOR con el valor " + certificadoRow.NUMREGISTROEXPORTADOR + " del archivo Excel no coincide con ninguno de los campos NUMREGISTROEXPORTADOR de la tabla de catalogos del SESA.");
                    }                    

                    // The treatment and chemical-product checks apply only when INCLUIRSECCION3
                    // equals 1. Any other value skips both checks.
                    if (certificadoRow.INCLUIRSECCION3 == 1) //si incluye la seccion 3, entonces que debe verificar los campos del producto quimico e id de tratamiento
                    {
                        //validamos el ID de tratamiento                        
                        if (!ValidarIdTratamiento(certificadoRow.IDTRATAMIENTO))
                        {
                            certificadoValidado = false;
                            certificadoDataGridView.Rows[rowIdCertificado].Cells["IDTRATAMIENTO"].Style.BackColor = Color.Aqua;
                            numErrores++;
                            erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDTRATAMIENTO con el valor " + certificadoRow.IDTRATAMIENTO + " del archivo Excel no coincide con ninguno de los campos IDTRATAMIENTO de la tabla de catalogos del SESA.");
                        }
                        
                        try
                        {
                            //validamos el ID de producto quimico
                            if (!ValidarIdProductoQuimico(certificadoRow.IDPRODUCTOQUIMICO, certificadoRow.IDTRATAMIENTO))
                            {
                                certificadoValidado = false;
                                certificadoDataGridView.Rows[rowIdCertificado].Cells["IDPRODUCTOQUIMICO"].Style.BackColor = Color.Aqua;
                                numErrores++;
                                erroresDataSet.ERROR.AddERRORRow(numErrores, "El campo IDPRODUCTOQUIMICO con el valor " + certificadoRow.IDPRODUCTOQUIMICO + " del archivo Excel no coincide con ninguno de los campos IDPRODUCTOQUIMICO de la tabla de catalogos del SESA o no pertenece al tratamiento enviado.");
                            }
                        }
                        catch{}
                    }
                }
                else
                {
                    // The product rows of a certificate left out still stand in the grids, so the
                    // running indexes step over them.
                    rowIdProducto += certificadoDs.PRODUCTOXCERTIFICADO.Select(@"SECUENCIALCERTIFICADO =" + certificadoRow.SECUENCIALCERTIFICADO.ToString()).Length;
                    rowIdExportador += certificadoDs.PRODUCTOXEXPORTADOR.Select(@"SECUENCIALCERTIFICADO =" + certificadoRow.SECUENCIALCERTIFICADO.ToString()).Length;
                }

                // Uses the same condition as the validation branch. If no row satisfies it,
                // EnviarArchivo refuses with the selection message regardless of the flags.
                if (certificadoRow.ENVIARSOLICITUD && certificadoRow.NUMEROCERTIFICADOEMISION == string.Empty)
                {
                    certificadosSeleccionados = true;
                }

                // Steps for every certificate row, including skipped ones, because every row is
                // shown in the grid.
                rowIdCertificado++;
            }

            // The error DataSet is passed along but shown only when validation fails.
            EnviarArchivo(certificadoValidado, exportadorValidado, productoValidado, certificadosSeleccionados, erroresDataSet);
        }

        /// <summary>
        /// Chooses one of three outcomes. With nothing selected it shows the selection message. If
        /// any flag is false it shows the validation message and fills the error grid. Otherwise it
        /// sends the whole DataSet to the web service and updates the balance from the reply.
        /// </summary>
        private void EnviarArchivo(bool certificadoValidado, bool exportadorValidado, bool productoValidado, bool certificadosSeleccionados, ErroresDataSet errores)
        {
            if (certificadosSeleccionados)
            {
                if (certificadoValidado && exportadorValidado && productoValidado)
                {
                    SolicitarCertificadoServicioWeb servicioWeb = new SolicitarCertificadoServicioWeb();

                    bool solicitudExitosa = false;
                    int numCertificadosSolicitados = 0;
                    int numCertificadosNoSolicitados = 0;

                    try
                    {
                        // Sends the whole DataSet, including unmarked and already-issued rows, and
                        // replaces certificadoDs with the reply. Only the certificate grid is
                        // rebound to the reply.
                        certificadoDs = servicioWeb.SolicitarCertificado(certificadoDs);
                        solicitudExitosa = true;

                        certificadoDataGridView.DataSource = certificadoDs.CERTIFICADOFITOSANITARIO;
                        // A row with CERTIFICADOSOLICITADO set and an issue number counts as
                        // issued. With the flag set and no issue number, it counts as not issued.
                        // Typed row properties throw when the column is DBNull, and the empty
                        // catch then leaves that row out of both counts.
                        foreach (CertificadoDataSet.CERTIFICADOFITOSANITARIORow row in certificadoDs.CERTIFICADOFITOSANITARIO)
                        {
                            try
                            {
                                if (row.CERTIFICADOSOLICITADO && row.NUMEROCERTIFICADOEMISION != string.Empty)
                                {
                                    numCertificadosSolicitados++;                                            
                                    // Clearing the flag on issued rows leaves it set only on rows
                                    // that were requested but not issued. The message below points
                                    // the user to this column for exactly those rows.
                                    row.CERTIFICADOSOLICITADO = false;
                                }
                                else if (row.CERTIFICADOSOLICITADO && row.NUMEROCERTIFICADOEMISION == string.Empty)
                                {
                                    numCertificadosNoSolicitados++;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Both counters drop by the number issued. For example, 10 available with
                        // 3 issued leaves 7.
                        ValoresInicio.Valores.CertificadosDisponibles = ValoresInicio.Valores.CertificadosDisponibles - numCertificadosSolicitados;
                        ValoresInicio.Valores.Saldo = ValoresInicio.Valores.Saldo - numCertificadosSolicitados;
                        saldoLabel.Text = "Saldo: " + ValoresInicio.Valores.Saldo.ToString();
                    }
                    catch (Exception ex)
                    {
                        // Clears the temporary server data for this user with mode 1 on failure;
                        // the success path below uses 0. When the server can't be reached this
                        // call fails too, and that must not hide the message. The application
                        // then exits, so the message asks the user to sign in again.
                        try { servicioWeb.EliminaDatosTablaTempo(Usua.Text, 1); } catch { }
                        MessageBox.Show("No se pudo conectar con el servidor del SESA. Por favor verique su conexion con el internet e ingrese nuevamente al sistema. Error:" + ex.Message, "No se obtuvieron los últimos cambios que existen en la base de datos", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        // Application.Exit returns to this method, so execution still reaches the
                        // failure branch below.
                        solicitudExitosa = false;
                        Application.Exit();
                    }
                    if (solicitudExitosa)
                    {
                        string mensajeFinal="";
                        // Requested-but-not-issued rows are reported separately from issued ones,
                        // and the message attributes them to a lack of balance.
                        if (numCertificadosNoSolicitados > 0)
                        {
                            mensajeFinal = string.Format(@"El archivo excel ha sido enviado al SESA. Se realizarón {0} solicitudes, y existieron {1} solicitudes que no se pudieron realizar por falta de saldo. Por favor verifique en la pantalla de envio el campo CERTIFICADOSOLICITADO para verificar cuales solicitudes faltaron. ",
                                numCertificadosSolicitados, numCertificadosNoSolicitados);
                        }
                        else
                        {
                            mensajeFinal = string.Format(@"El archivo excel ha sido enviado al SESA. Se realizarón {0} solicitudes. ", numCertificadosSolicitados);
                        }
                        servicioWeb.EliminaDatosTablaTempo(Usua.Text, 0);
                        MessageBox.Show(mensajeFinal, "Envio exitoso", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        // Adds back only what was deducted before a failure. When the call at the
                        // top of the try threw, nothing was deducted and both counts are 0, so the
                        // values stay unchanged.
                        ValoresInicio.Valores.CertificadosDisponibles = ValoresInicio.Valores.CertificadosDisponibles + numCertificadosSolicitados;
                        ValoresInicio.Valores.Saldo = ValoresInicio.Valores.Saldo + numCertificadosSolicitados;
                        saldoLabel.Text = "Saldo: " + ValoresInicio.Valores.Saldo.ToString();
                        MessageBox.Show("El archivo excel no ha sido enviado al SESA.", "Envio fallido", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    MessageBox.Show("El archivo excel no puede ser enviado al SESA porque no ha pasado la validación. Por favor verifique, corrija los errores, genere nuevamente el archivo y trate de enviarlo.", "Error de validación", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    // The error grid is filled only on this path, so a user sees listed errors
                    // only after a failed validation.
                    erroresDataGridView.DataSource = errores.ERROR;
                }
            }
            else
            {
                MessageBox.Show("No se puede cargar el archivo debido a que este ya se subió, o no se ha seleccionado al menos un certificado para enviar.", "Error de selección", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// A null or empty ID passes. Otherwise the catalog ID's string form must equal the text
        /// exactly, so "5" matches ID 5 but "05" does not.
        /// </summary>
        private bool ValidarIdTratamiento(string idTratamiento)
        {
            bool existe = false;

            if (idTratamiento != null && idTratamiento != string.Empty)
            {
                foreach (TratamientoDataSet.TRATAMIENTOSRow row in dsTratamiento.TRATAMIENTOS)
                {
                    if (row.IDTRATAMIENTO.ToString() == idTratamiento)
                    {
                        existe = true;
                        break;
                    }
                }
            }
            else
            {
                existe = true;
            }
            return existe;
        }

        /// <summary>
        /// Product and registration number must match in the same catalog row. Matching each in
        /// different rows is not enough.
        /// </summary>
        private bool ValidarIdProductoXExportador(int idProducto, string numeroRegistroExportador)
        {
            bool existe = false;
            foreach (ProductoEmpresaDataSet.PRODUCTOSEMPRESARow row in dsProductoEmpresa.PRODUCTOSEMPRESA)
            {
                if (row.IDVARIEDADPRODUCTO == idProducto && row.NUMEROREGISTRO==numeroRegistroExportador)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// An empty chemical product ID passes. When an ID is given, the treatment must also be
        /// given, and both must match the same catalog row as text. A product with an empty
        /// treatment fails.
        /// </summary>
        private bool ValidarIdProductoQuimico(string idProducto, string idTratamiento)
        {
            bool existe = false;

            if (idProducto != null && idProducto != string.Empty)
            {
                if (idTratamiento != null && idTratamiento != string.Empty)
                {
                    foreach (ProductosQuimicosDataSet.PRODUCTOSQUIMICOSRow row in dsProductoQuimico.PRODUCTOSQUIMICOS)
                    {
                        if (row.IDPRODUCTO.ToString() == idProducto)
                        {
                            if (row.IDTRATAMIENTO.ToString() == idTratamiento)
                            {
                                existe = true;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                existe = true; //si el campo esta vacio, entonces no hay necesidad de validar que exista
            }
            return existe;
        }

        /// <summary>
        /// On a match it appends the botanical name followed by ", " and sets nombreProducto to the
        /// product name. On a miss both are left untouched. The caller trims the trailing
        /// separator.
        /// </summary>
        private bool ValidarIdProducto(int idProducto, ref string nombreProducto, StringBuilder NombresBotanicos)
        {
            bool existe = false;
            foreach (ProductoDataSet.VARIEDADPRODUCTORow row in dsProducto.VARIEDADPRODUCTO)
            {
                if (row.IDVARIEDADPRODUCTO == idProducto)
                {
                    existe = true;
                    NombresBotanicos.Append(row.NOMBREBOTANICO + ", ");
                    nombreProducto = row.PRODUCTO;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// Overload used for exporter rows. It only tests existence and builds no text.
        /// </summary>
        private bool ValidarIdProducto(int idProducto)
        {
            bool existe = false;
            foreach (ProductoDataSet.VARIEDADPRODUCTORow row in dsProducto.VARIEDADPRODUCTO)
            {
                if (row.IDVARIEDADPRODUCTO == idProducto)
                {
                    existe = true;                    
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// The sentinel -1 means no additional declaration and always returns true. Any other ID
        /// must match declaration, country and product in one row.
        /// </summary>
        private bool ValidarIdDeclaracionAdicional(int idDeclaracion, int idProducto, int idPais)
        {
            bool existe = false;
            if (idDeclaracion != -1) //solo hacemos esta validación si la declaracion adicional existe en algo
            {
                foreach (DeclaracionAdicionalDataSet.DECLARACIONADICIONALRow row in dsDeclaracion.DECLARACIONADICIONAL)
                {
                    if (row.IDDECLARACION == idDeclaracion && row.IDPAIS == idPais && row.IDVARIEDADPRODUCTO == idProducto)
                    {
                        existe = true;
                        break;
                    }
                }
            }
            else
            {
                existe = true;
            }
            return existe;
        }
        
        /// <summary>
        /// The registration number must equal a catalog entry exactly, with case and surrounding
        /// spaces counting.
        /// </summary>
        private bool ValidarNumRegistro(string numRegistro)
        {
            bool existe = false;
            foreach (EmpresaDataSet.EMPRESARow row in dsEmpresa.EMPRESA)
            {
                if (row.NUMEROREGISTRO == numRegistro)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// On a match it appends "quantity unit de product, " using the catalog's name for the
        /// quantity ID. The double is formatted in the current culture. On a miss nothing is
        /// appended.
        /// </summary>
        private bool ValidarIdCantidadDeclarada(int idCantidad, string nombreProducto, double cantidadDeclarada, StringBuilder cantidadesDeclaradas)
        {
            bool existe = false;
            foreach (CantidadDeclaradaDataSet.CANTIDADDECLARADARow row in dsCantidad.CANTIDADDECLARADA)
            {
                if (row.IDCANTIDADDECLARADA == idCantidad)
                {
                    cantidadesDeclaradas.Append(cantidadDeclarada.ToString() + " " + row.NOMBRECANTIDADDECLARADA + " de " + nombreProducto + ", ");
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// Like the other ID lookups, it returns true on the first catalog row with an equal ID and
        /// false when none matches.
        /// </summary>
        private bool ValidarIdSesa(int idSesa)
        {
            bool existe = false;
            foreach (SESADataSet.SESARow row in dsSesa.SESA)
            {
                if (row.IDSESA == idSesa)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        private bool ValidarIdPais(int idPais)
        {
            bool existe = false;
            foreach (PaisDataSet.PAISRow row in dsPais.PAIS)
            {
                if (row.IDPAIS == idPais)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        private bool ValidarIdPuerto(int idPuerto)
        {
            bool existe = false;
            foreach (PuertoDataSet.PUERTORow row in dsPuerto.PUERTO)
            {
                if (row.IDPUERTO == idPuerto)
                {
                    existe = true;
                    break;
                }
            }
            return existe;
        }

        /// <summary>
        /// The flight date must be today or tomorrow, comparing dates only and ignoring the time. A
        /// date two days ahead or any past date is refused before any file check.
        /// </summary>
        private void enviarButton_Click(object sender, EventArgs e)
        {
            if (dtPFv.Value.Date != DateTime.Today.Date && dtPFv.Value.Date != DateTime.Today.AddDays(1).Date)
            {
                MessageBox.Show(this, "Fecha de vuelo incorrecta...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (ExisteArchivo())
            {
                FileInfo archivo = new FileInfo(rutaArchivoTextBox.Text);
                // The check is on the file name alone, so the sample workbook is refused wherever
                // it sits.
                if (archivo.Name == "Ejemplo.xls")
                {
                    MessageBox.Show(this, "No puede subir como datos reales el archivo de ejemplo que le da el sistema...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Sends use the DataSet loaded when the file was picked, not the file currently on
                // disk.
                ValidarDatosCertificado();
            }
        }

        /// <summary>
        /// Returns true only for a non-blank path to an existing file whose extension is exactly
        /// ".xls". Each other case shows its own message and returns false, and the extension
        /// comparison is case-sensitive.
        /// </summary>
        private bool ExisteArchivo()
        {
            if (!string.IsNullOrEmpty(rutaArchivoTextBox.Text.Trim()))
            {
                FileInfo archivo = new FileInfo(rutaArchivoTextBox.Text);
                if (archivo.Exists)
                {
                    if (archivo.Extension == ".xls")
                    {
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(this, "Seleccione por favor un archivo Microsoft Excel.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, "No se encuentra el archivo " + rutaArchivoTextBox.Text, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show(this, "Por favor seleccione un archivo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return false;
        }

        /// <summary>
        /// Closing this form ends the whole application.
        /// </summary>
        private void Principal_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void Principal_Load(object sender, EventArgs e)
        {
            // The header labels show the company and balance from ValoresInicio.Valores. The
            // balance label is refreshed again after each send.
            empresaLabel.Text = "Agencia: "+ ValoresInicio.Valores.NombreEmpresa;
            saldoLabel.Text = "Saldo: " + ValoresInicio.Valores.Saldo.ToString();
            // The user label holds the registration number followed by the user name. That text is
            // stamped into each certificate's USUARIO and passed to EliminaDatosTablaTempo.
            Usua.Text = ValoresInicio.Valores.NumeroRegistro + ValoresInicio.Valores.NombreUsuario;
        }

        /// <summary>
        /// This handler runs whenever the button's checked state changes in either direction. It
        /// does not test which, and sets every row's send flag to true.
        /// </summary>
        private void marcarRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CertificadoDataSet.CERTIFICADOFITOSANITARIORow row in certificadoDs.CERTIFICADOFITOSANITARIO)
            {
                row.ENVIARSOLICITUD = true;
            }
        }

        /// <summary>
        /// This handler also runs on both check and uncheck, and clears every row's send flag.
        /// </summary>
        private void quitarRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            foreach (CertificadoDataSet.CERTIFICADOFITOSANITARIORow row in certificadoDs.CERTIFICADOFITOSANITARIO)
            {
                row.ENVIARSOLICITUD =false ;
            }
        }

        /// <summary>
        /// Exits the application directly, without any other step.
        /// </summary>
        private void btnC_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }
    }
}
