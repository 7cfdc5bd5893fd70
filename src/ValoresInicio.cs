namespace CargaArchivosVelbenia
{
    /// <summary>
    /// The values of the session: the agency, its user and balance, and where the local
    /// catalogues are. Program fills them at the start.
    /// </summary>
    public class ValoresInicio
    {
        public static ValoresInicio Valores = new ValoresInicio();

        public string NombreEmpresa;
        public string NumeroRegistro;
        public string NombreUsuario;
        public int Saldo;
        public decimal CertificadosDisponibles;

        public string empresaFile;
        public string productoFile;
        public string productoEmpresaFile;
        public string declaracionAdicionalFile;
        public string cantidadDeclaradaFile;
        public string paisFile;
        public string puertoFile;
        public string sesaFile;
        public string productoQuimicoFile;
        public string tratamientoFile;
    }
}
