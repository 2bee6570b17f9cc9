using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AfipDummy;
using F3101SetiForm;
using Xunit;

namespace F3101Seti.Tests
{
    /// <summary>
    /// The program's main window behind the licence check, on its own database and the portal
    /// stand-in (the port that the tests' settings name). Dialogs are answered the way a person
    /// would, from a timer: fill the window and press its button.
    /// </summary>
    public class Programa : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public Servidor portal = Portal.Iniciar(18099);
        public readonly string Dir = Portal.DirTemporal();
        public readonly List<string> Mensajes = new List<string>();
        private readonly Queue<Action<Form>> respuestas = new Queue<Action<Form>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private int espera;

        public Programa(bool conLogin = true)
        {
            Db.Nueva();
            timer.Tick += Atender;
            timer.Start();
            if (conLogin) Login(PortalTests.Cuit, PortalTests.Clave); else Cancelar();
            Llamar("loadApp");
        }

        public void Dispose()
        {
            timer.Stop();
            portal.Stop();
            Form.Dispose();
            Assert.Empty(respuestas);
        }

        public void Login(string cuit, string clave)
        {
            respuestas.Enqueue(f => { Texto(f, "txtCuit", cuit); Texto(f, "txtClave", clave); Boton(f, "btnAceptar"); });
        }

        public void Cancelar()
        {
            respuestas.Enqueue(f => Boton(f, "btnCancelar"));
        }

        public void Causa(string causa)
        {
            respuestas.Enqueue(f => { Texto(f, "txtCausa", causa); Boton(f, "btnAceptar"); });
        }

        /// <summary>
        /// A message box: its caption and text go to Mensajes and it is answered OK.
        /// </summary>
        public void Mensaje()
        {
            respuestas.Enqueue(f =>
            {
                FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Mensajes.Add(f.Text + ": " + texto.GetValue(f));
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == "OK")
                    {
                        ((Button)c).PerformClick();
                        return;
                    }
            });
        }

        private void Atender(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (!f.Modal) continue;
                if (respuestas.Count > 0)
                    respuestas.Dequeue()(f);
                else if (++espera > 100)
                {
                    Mensajes.Add("Ventana sin respuesta: " + f.Text);
                    f.Close();
                }
                return;
            }
        }

        private static void Texto(Form f, string nombre, string valor)
        {
            f.Controls[nombre].Text = valor;
        }

        private static void Boton(Form f, string nombre)
        {
            ((Button)f.Controls[nombre]).PerformClick();
        }

        /// <summary>
        /// Calls one of the window's methods, a handler with (sender, EventArgs) when it takes them.
        /// </summary>
        public object Llamar(string metodo)
        {
            MethodInfo m = typeof(Form1).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance);
            return m.Invoke(Form, m.GetParameters().Length == 0 ? null : new object[] { null, EventArgs.Empty });
        }

        public T Campo<T>(string nombre)
        {
            return (T)typeof(Form1).GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(Form);
        }

        /// <summary>
        /// A right click on the first row of a grid whose Tag is the family, as the context menu opens.
        /// </summary>
        public void ClickDerecho(string grilla, int idFamilia)
        {
            DataGridView gv = Campo<DataGridView>(grilla);
            foreach (DataGridViewRow r in gv.Rows)
                if (Convert.ToInt32(r.Tag) == idFamilia)
                {
                    typeof(Form1).GetMethod("CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] {
                        new DataGridViewCellMouseEventArgs(0, r.Index, 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)), gv });
                    Campo<ContextMenuStrip>("mnuContext").Close();
                    return;
                }
            throw new InvalidOperationException("La familia " + idFamilia + " no esta en " + grilla);
        }

        public string Pdf(string nombre)
        {
            return Portal.CrearPdf(Dir, nombre);
        }

        public bool Activo(string nombre)
        {
            return Campo<System.Windows.Forms.Timer>(nombre).Enabled;
        }
    }
}
