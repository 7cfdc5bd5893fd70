using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CargaArchivosVelbenia
{
    /// <summary>
    /// The local catalogues are the XML of their DataSet encrypted with AES-128 (CBC, PKCS7
    /// padding) under the program's own key and vector.
    /// </summary>
    public class Encriptacion
    {
        private static readonly byte[] clave = Encoding.ASCII.GetBytes("VelbeniaSESA2010");
        private static readonly byte[] vector = Encoding.ASCII.GetBytes("CatalogosSESA-IV");

        public static void DecryptDataSet(string archivo, DataSet dataSet)
        {
            using (Aes aes = Aes.Create())
            using (FileStream cifrado = File.OpenRead(archivo))
            using (CryptoStream descifrado = new CryptoStream(cifrado, aes.CreateDecryptor(clave, vector), CryptoStreamMode.Read))
            {
                dataSet.ReadXml(descifrado);
            }
        }
    }
}
