/*
 * Draws each Respuesta in Respuestas onto the picture box as two overlaid curves on black:
 * magnitude in lime against a left dB axis, and phase in orange against a right degree axis. Both
 * curves share one logarithmic 20 Hz to 20 kHz horizontal scale and the same margins, so a given
 * frequency lands at the same x in both. For each response the Paint handler draws the magnitude
 * plot with its axes first, then the phase plot over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsApp1
{
    public partial class MuestraRespuestas : UserControl
    {
        /// <summary>
        /// Drawn in list order, so later responses overlay earlier ones; changes appear only on the
        /// next paint of the picture box.
        /// </summary>
        public List<Respuesta> Respuestas { get; set; } = new List<Respuesta>();

        public MuestraRespuestas()
        {
            InitializeComponent();
        }

        private void pictureBoxRespuestas_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing happens before the loop, and the axes are drawn per response, so an empty
            // list leaves a plain black box.
            g.Clear(Color.Black);

            foreach (var r in Respuestas)
            {
                DibujarMagnitud(g, r);
                DibujarFase(g, r);
            }
        }

        /// <summary>
        /// Joins consecutive measurement points with segments. x is the log position of the
        /// frequency between 20 Hz and 20 kHz, and y places the magnitude within a fixed -18 to +18
        /// dB window with +18 at the top. It returns the Graphics it received.
        /// </summary>
        private Graphics DibujarMagnitud(Graphics g, Respuesta respuesta)
        {
            double fMin = 20, fMax = 20000;
            double dbMin = -18, dbMax = 18;

            var puntos = respuesta.Medicion;

            // Pixel margins; they must match those in DibujarFase for the curves and the phase
            // axis to line up.
            int left = 50;
            int right = 60;
            int top = 20;
            int bottom = 40;

            // With the designer size 1489 by 422, ancho = 1489 - 50 - 60 = 1379 and alto = 422 -
            // 20 - 40 = 362.
            int ancho = pictureBoxRespuestas.Width - left - right;
            int alto = pictureBoxRespuestas.Height - top - bottom;

            // Primero dibuja el eje horizontal y vertical (x,y)
            using (Pen pen = new Pen(Color.White, 1))
            {
                g.DrawLine(pen, left, top, left, pictureBoxRespuestas.Height - bottom); // vertical
                g.DrawLine(pen, left, pictureBoxRespuestas.Height - bottom, left + ancho, pictureBoxRespuestas.Height - bottom); // horizontal
            }

            using (Pen pen = new Pen(Color.Lime, 1))
            {
                // Segments only join list neighbours, so the points must be sorted by frequency;
                // fewer than two points draw no curve.
                for (int i = 0; i < puntos.Count - 1; i++)
                {
                    // A segment is dropped if either end is outside 20 Hz to 20 kHz, which also
                    // keeps zero or negative frequencies out of Log10.
                    if (puntos[i].Frecuencia < fMin || puntos[i].Frecuencia > fMax)
                        continue;
                    if (puntos[i + 1].Frecuencia < fMin || puntos[i + 1].Frecuencia > fMax)
                        continue;

                    // convertir frecuencia y magnitud a coordenadas
                    double x1 = left + (Math.Log10(puntos[i].Frecuencia / fMin) / Math.Log10(fMax / fMin)) * ancho;
                    // Example with those sizes: 200 Hz gives x = 50 + 1379 * log10(10)/log10(1000)
                    // ≈ 509.7. 6 dB gives y = 20 + 362 * 12/36 ≈ 140.7, and 0 dB sits at the
                    // middle, y = 201.
                    double y1 = top + ((dbMax - puntos[i].MagnitudDB) / (dbMax - dbMin)) * alto;

                    double x2 = left + (Math.Log10(puntos[i + 1].Frecuencia / fMin) / Math.Log10(fMax / fMin)) * ancho;
                    double y2 = top + ((dbMax - puntos[i + 1].MagnitudDB) / (dbMax - dbMin)) * alto;

                    // A NaN magnitude makes y NaN, so the segment is skipped rather than passed to
                    // DrawLine.
                    if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
                        continue;

                    g.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
                }
            }

            double[] marcas = { 25, 50, 100, 200, 500, 1000, 2000, 5000, 10000 };

            using (Font fuente = new Font("Arial", 8))
            using (Pen linea = new Pen(Color.Gray, 1))
            using (Pen linea2 = new Pen(Color.FromArgb(80, Color.White), 1)) // más clara
            {
                Brush texto = Brushes.White;

                foreach (double marca in marcas)
                {
                    if (marca < fMin || marca > fMax)
                        continue;

                    double xPos = left + (Math.Log10(marca / fMin) / Math.Log10(fMax / fMin)) * ancho;

                    // Línea marcadora
                    g.DrawLine(linea, (float)xPos, pictureBoxRespuestas.Height - bottom, (float)xPos, pictureBoxRespuestas.Height - bottom + 5);

                    // Etiqueta (ej: 1k, 500, 100)
                    string etiqueta = (marca >= 1000) ? $"{(marca / 1000.0):0.#}k" : $"{marca:0}";
                    // Values from 1000 up are shown in kilohertz with at most one decimal, so 1000
                    // becomes 1k and 500 stays 500. The measured width centres each label under
                    // its tick.
                    SizeF medida = g.MeasureString(etiqueta, fuente);

                    g.DrawString(etiqueta, fuente, texto, (float)(xPos - medida.Width / 2f), pictureBoxRespuestas.Height - bottom + 5);
                }
                double[] valoresDB = { -12, -6, 0, +6, +12 };

                foreach (double db in valoresDB)
                {
                    // xPos holds a vertical coordinate here, using the same dB mapping as the
                    // curve, so -12 dB lands at y = 20 + 362 * 30/36 ≈ 321.7.
                    double xPos = top + ((dbMax - db) / (dbMax - dbMin)) * alto;

                    // Línea marcadora a la izquierda
                    g.DrawLine(linea, left - 5, (float)xPos, left, (float)xPos);

                    // Etiqueta del valor
                    string etiqueta = $"{db:0}";
                    SizeF medida = g.MeasureString(etiqueta, fuente);
                    // Right-aligns the label 2 pixels left of the 5-pixel tick and centres it
                    // vertically on the grid line.
                    g.DrawString(etiqueta, fuente, texto, left - 5f - medida.Width - 2f, (float)xPos - (medida.Height / 2f));
                    // Dibuja también una línea horizontal tenue
                    g.DrawLine(linea2, left, (float)xPos, left + ancho, (float)xPos);
                }

                g.DrawString("Magnitud (dB)", fuente, texto, 5, 5);
            }
            return g;
        }

        /// <summary>
        /// Uses the same horizontal mapping and margins as DibujarMagnitud, but maps phase linearly
        /// from +180° at the top to -180° at the bottom. Its axis sits 20 pixels right of the plot
        /// area.
        /// </summary>
        private Graphics DibujarFase(Graphics g, Respuesta respuesta)
        {
            double fMin = 20, fMax = 20000; // Rango de frecuencia en Hz
            double faseMin = -180, faseMax = 180; // Rango de fase en grados

            var puntos = respuesta.Medicion;
            int left = 50;
            int right = 60;   // márgenes para eje X y Y
            int top = 20;
            int bottom = 40;  // márgenes para eje Y y X

            int ancho = pictureBoxRespuestas.Width - left - right;
            int alto = pictureBoxRespuestas.Height - top - bottom;

            // With ancho 1379 the axis sits at x = 50 + 1379 + 20 = 1449, inside the 60-pixel
            // right margin that holds the ticks and degree labels.
            int ejeXfaseX = left + ancho + 20;  // 20 px de separación horizontal

            // Dibuja el eje vertical de fase
            using (Pen pen = new Pen(Color.White, 1))
            {
                g.DrawLine(pen, ejeXfaseX, top, ejeXfaseX, pictureBoxRespuestas.Height - bottom);
            }

            // Dibuja polilínea de fase
            using (Pen pen = new Pen(Color.Orange, 1))
            {
                for (int i = 0; i < puntos.Count - 1; i++)
                {
                    if (puntos[i].Frecuencia < fMin || puntos[i].Frecuencia > fMax) continue;
                    if (puntos[i + 1].Frecuencia < fMin || puntos[i + 1].Frecuencia > fMax) continue;

                    double x1 = left + (Math.Log10(puntos[i].Frecuencia / fMin) / Math.Log10(fMax / fMin)) * ancho;
                    // Example: 90° gives y = 20 + 362 * 90/360 = 110.5, and 0° lands at y = 201,
                    // the same height as 0 dB.
                    double y1 = top + ((faseMax - puntos[i].FaseGrados) / (faseMax - faseMin)) * alto;

                    double x2 = left + (Math.Log10(puntos[i + 1].Frecuencia / fMin) / Math.Log10(fMax / fMin)) * ancho;
                    double y2 = top + ((faseMax - puntos[i + 1].FaseGrados) / (faseMax - faseMin)) * alto;

                    if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
                        continue;
                    g.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
                }
            }

            // Valores de fase a marcar
            double[] valoresFase = { -180, -90, 0, 90, 180 };

            // Fuente y pens
            using (Font fuente = new Font("Arial", 8))
            using (Pen pencilGrid = new Pen(Color.Gray, 1))
            using (Pen pencilGridTenue = new Pen(Color.FromArgb(80, Color.White), 1))
            {
                foreach (double valorFase in valoresFase)
                {
                    // convertir valorFase a coordenada Y
                    double y = top + ((faseMax - valorFase) / (faseMax - faseMin)) * alto;

                    // Marca
                    g.DrawLine(pencilGrid, ejeXfaseX, (float)y, ejeXfaseX + 5, (float)y);

                    // Texto
                    string texto = $"{valorFase:0}°";
                    SizeF medida = g.MeasureString(texto, fuente);
                    // Labels sit 7 pixels right of the axis, and each phase value also gets a
                    // faint grid line drawn across the magnitude plot.
                    g.DrawString(texto, fuente, Brushes.Orange, ejeXfaseX + 7, (float)y - medida.Height / 2f);

                    // Grid horizontal tenue
                    g.DrawLine(pencilGridTenue, left, (float)y, left + ancho, (float)y);
                }

                g.DrawString("Fase (°)", fuente, Brushes.Orange, ejeXfaseX, 5);
            }
            return g;
        }
    }
}
