// Stand-in for the Jet 4.0 OLE DB provider, which exists only on Windows (Mono's
// System.Data.OleDb is not implemented). Compiled into the program where Jet is absent, these
// classes win over System.Data's. They read the .xls named by Data Source with ExcelDataReader:
// the sheet named in "Select * From [SHEET$]", its first row taken as the column names (HDR=YES).
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal readonly string Archivo;

        public OleDbConnection(string cadena)
        {
            foreach (string parte in cadena.Split(';'))
            {
                string[] clave = parte.Split(new[] { '=' }, 2);
                if (clave.Length == 2 && clave[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    Archivo = clave[1].Trim();
                }
            }
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string hoja;
        private readonly OleDbConnection conexion;

        public OleDbDataAdapter(string consulta, OleDbConnection conexion)
        {
            int inicio = consulta.IndexOf('[') + 1;
            hoja = consulta.Substring(inicio, consulta.IndexOf('$', inicio) - inicio);
            this.conexion = conexion;
        }

        /// <summary>
        /// Fills the table as Jet does: sheet columns matched to table columns by name, each value
        /// converted to its column's type, rows accepted. A missing sheet, a value that doesn't fit
        /// its column or a missing required column throws.
        /// </summary>
        public int Fill(DataTable tabla)
        {
            using (FileStream archivo = File.Open(conexion.Archivo, FileMode.Open, FileAccess.Read))
            using (IExcelDataReader lector = ExcelReaderFactory.CreateBinaryReader(archivo))
            {
                do
                {
                    if (lector.Name != hoja || !lector.Read())
                    {
                        continue;
                    }
                    List<DataColumn> columnas = new List<DataColumn>();
                    for (int i = 0; i < lector.FieldCount; i++)
                    {
                        columnas.Add(tabla.Columns[Convert.ToString(lector.GetValue(i))]);
                    }
                    int filas = 0;
                    while (lector.Read())
                    {
                        object[] valores = new object[tabla.Columns.Count];
                        bool vacia = true;
                        for (int i = 0; i < columnas.Count; i++)
                        {
                            object valor = lector.GetValue(i);
                            if (columnas[i] != null && valor != null)
                            {
                                valores[columnas[i].Ordinal] = Convert.ChangeType(valor, columnas[i].DataType);
                                vacia = false;
                            }
                        }
                        if (!vacia)
                        {
                            tabla.LoadDataRow(valores, true);
                            filas++;
                        }
                    }
                    return filas;
                }
                while (lector.NextResult());
            }
            throw new InvalidOperationException("No se encuentra la hoja '" + hoja + "$' en el archivo.");
        }
    }
}
