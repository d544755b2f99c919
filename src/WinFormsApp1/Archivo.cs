/*
 * Asks the user for a .txt path and writes each double in the list on its own line, then confirms
 * with a message box.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace WinFormsApp1
{
    public static class Archivo
    {
        public static void GuardarListaEnTxt(List<double> lista)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "Archivo de texto (*.txt)|*.txt";
                dialog.Title = "Guardar lista de valores";
                dialog.FileName = "valores.txt";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // This only runs when the dialog returns OK, so cancelling writes nothing and
                    // shows no message. An existing file at that path is overwritten.
                    using (StreamWriter writer = new StreamWriter(dialog.FileName))
                    {
                        foreach (var item in lista)
                        {
                            writer.WriteLine(item);
                        }
                    }

                    MessageBox.Show("Archivo guardado correctamente.", "Éxito", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

    }
}
