using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CargaArchivosVelbenia.Tests
{
    /// <summary>
    /// Uses Principal as a user would, on a thread of its own: presses its controls and answers
    /// its modal dialogs under Mono's WinForms. The open file dialog gets the next queued path;
    /// the dialog is kept for the next use, so it is answered once a path waits. A message box
    /// has its text kept in Mensajes and is answered OK, or No where it asks.
    /// </summary>
    sealed class Ventana
    {
        public Principal Principal;
        public readonly List<string> Mensajes = new List<string>();
        public readonly Queue<string> Archivos = new Queue<string>();
        readonly List<Form> respondidos = new List<Form>();

        /// <summary>
        /// Inside xunit's AppDomain, the first use of Mono's System.Web (the web service proxy)
        /// puts a web configuration system in place of the .config of the test assembly, which
        /// holds the program's settings. It is started here once, and the .config put back.
        /// </summary>
        static Ventana()
        {
            const BindingFlags estatico = BindingFlags.NonPublic | BindingFlags.Static;
            object sistema = typeof(ConfigurationManager).GetField("configSystem", estatico).GetValue(null);
            RuntimeHelpers.RunClassConstructor(typeof(System.Web.HttpRuntime).TypeHandle);
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", estatico).Invoke(null, new[] { sistema });
        }

        /// <summary>Runs the steps on a window started as Program starts it.</summary>
        public static void Usar(Action<Ventana> pasos)
        {
            EnHiloDeVentanas(ventana =>
            {
                Program.CargarValores();
                ventana.Principal = new Principal();
                ventana.Principal.Show();
                pasos(ventana);
                if (!ventana.Principal.IsDisposed)
                {
                    ventana.Principal.Close();
                }
            });
        }

        public static void EnHiloDeVentanas(Action<Ventana> pasos)
        {
            Exception error = null;
            Thread hilo = new Thread(() =>
            {
                Ventana ventana = new Ventana();
                System.Windows.Forms.Timer respuestas = new System.Windows.Forms.Timer { Interval = 50 };
                respuestas.Tick += (s, e) => ventana.Responder();
                respuestas.Start();
                try
                {
                    pasos(ventana);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                respuestas.Stop();
            });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.Start();
            Assert.True(hilo.Join(TimeSpan.FromSeconds(30)), "the window did not end");
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        public T Control<T>(string nombre) where T : Control
        {
            return (T)Principal.Controls.Find(nombre, true)[0];
        }

        public void Pulsar(string boton)
        {
            Control<Button>(boton).PerformClick();
        }

        /// <summary>
        /// Loads the file as a user would, from its own folder: Mono's dialog otherwise opens in
        /// the folder of its last use, kept in ~/.mono, and where that folder is gone it falls back
        /// to a missing Desktop and refuses every name typed.
        /// </summary>
        public void Cargar(string archivo)
        {
            OpenFileDialog dialogo = (OpenFileDialog)typeof(Principal).GetField("openFileDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Principal);
            dialogo.InitialDirectory = Path.GetDirectoryName(archivo);
            Archivos.Enqueue(archivo);
            Pulsar("buscarArchivoButton");
        }

        void Responder()
        {
            foreach (Form dialogo in Application.OpenForms)
            {
                if (!dialogo.Modal || respondidos.Contains(dialogo))
                {
                    continue;
                }
                if (dialogo.GetType().Name == "DialogForm")
                {
                    if (Archivos.Count == 0)
                    {
                        continue;
                    }
                    Boton(dialogo, null).Text = Archivos.Dequeue();
                    ((Button)Boton(dialogo, "Open")).PerformClick();
                }
                else
                {
                    respondidos.Add(dialogo);
                    Mensajes.Add((string)dialogo.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialogo));
                    ((Button)(Boton(dialogo, "OK") ?? Boton(dialogo, "No"))).PerformClick();
                }
                return;
            }
        }

        /// <summary>
        /// The dialog's button showing this text or, for null, the file name box: the last plain
        /// ComboBox of Mono's file dialog, after the one of the file types.
        /// </summary>
        static Control Boton(Form dialogo, string texto)
        {
            Control encontrado = null;
            foreach (Control control in dialogo.Controls)
            {
                if (texto == null ? control.GetType() == typeof(ComboBox) : control is Button && control.Text == texto)
                {
                    encontrado = control;
                }
            }
            return encontrado;
        }
    }
}
