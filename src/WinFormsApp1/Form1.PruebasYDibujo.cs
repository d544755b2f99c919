/*
 * Builds FIR coefficients from a designed spectrum and draws measured magnitude curves. The two
 * test routines work through a set of steps. They fill the bins, either with hard-coded real gains
 * or with unit gain and quadratic phase. They then mirror the bins below N/2 as complex
 * conjugates, set bin N/2 to 1, run NaiveIDFT, rotate the result by N/2 and pass it to
 * SaveFIRCoefficients. N is numeroDeTapsGlobal. Button handlers load points into the shared
 * respuesta.Medicion from a file. dibuja3 and dibuja2 draw such a list on a new bitmap, using a
 * log axis from 100 Hz to 10 kHz and a ±18 dB axis, then swap it into a picture box.
 */
using System.Buffers;
using System.Buffers.Text;
using System.Numerics;



namespace WinFormsApp1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Designs a zero-phase FIR from fixed real gains and saves it. The spectrum length is
        /// numeroDeTapsGlobal, read once at the start.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            //TEST
            int tamano = numeroDeTapsGlobal;
            // The hard-coded bins go up to 235, independent of tamano; the mirror point is
            // tamano / 2.
            int totalDatos = 256;
            double fs = LaFrecuenciaDeSampleo; 
            Complex[] dataComplex = new Complex[totalDatos];
            
            //magnitud flat
           
            for (int k = 0; k < totalDatos; k++)
            {
                dataComplex[k] = new Complex(1, 0);
            }

                //relleno de fase con CERO  (SIMPLE IGUAL ZERO PHASE)
                Complex[] data = new Complex[tamano];

            //Datos obtenidos desde plugin MATLAB

            data[1] = 3.824262;
            // The doubles convert implicitly to Complex with a zero imaginary part, so every
            // assigned bin is real. Bin 0 is never assigned and keeps the default Complex zero. A
            // tamano below 236 throws IndexOutOfRangeException at the first index past the array.
            data[2] = 0.6442899;
            data[3] = 0.4070175;
            data[4] = 0.5230586;
            data[5] = 0.5709367;
            data[6] = 0.5951313;
            data[7] = 0.6179488;
            data[8] = 0.6649974;
            data[9] = 0.6080349;
            data[10] = 0.5675126;
            data[11] = 0.5349119;
            data[12] = 0.5451299;
            data[13] = 0.6334431;
            data[14] = 0.5687910;
            data[15] = 0.4696402;
            data[16] = 0.4467220;
            data[17] = 0.5506957;
            data[18] = 0.4640349;
            data[19] = 0.3498961;
            data[20] = 0.3495432;
            data[21] = 0.3443502;
            data[22] = 0.3559155;
            data[23] = 0.3735254;
            data[24] = 0.3572559;
            data[25] = 0.3781972;
            data[26] = 0.3803623;
            data[27] = 0.3789412;
            data[28] = 0.3739876;
            data[29] = 0.3964267;
            data[30] = 0.4102331;
            data[31] = 0.4196931;
            data[32] = 0.4501287;
            data[33] = 0.4949035;
            data[34] = 0.4898561;
            data[35] = 0.5055467;
            data[36] = 0.5131390;
            data[37] = 0.5190643;
            data[38] = 0.5397012;
            data[39] = 0.5654423;
            data[40] = 0.5802279;
            data[41] = 0.5980745;
            data[42] = 0.6147720;
            data[43] = 0.6820980;
            data[44] = 0.7869900;
            data[45] = 0.9026520;
            data[46] = 0.9865808;
            data[47] = 0.9433441;
            data[48] = 0.6485581;
            data[49] = 0.4039553;
            data[50] = 0.2704640;
            data[51] = 0.2062283;
            data[52] = 0.1909785;
            data[53] = 0.2074210;
            data[54] = 0.2396521;
            data[55] = 0.2799401;
            data[56] = 0.3239125;
            data[57] = 0.3598678;
            data[58] = 0.3776173;
            data[59] = 0.3874146;
            data[60] = 0.3962307;
            data[61] = 0.3983010;
            data[62] = 0.3905437;
            data[63] = 0.3780074;
            data[64] = 0.3671988;
            data[65] = 0.3610003;
            data[66] = 0.3621145;
            data[67] = 0.3666071;
            data[68] = 0.3676816;
            data[69] = 0.3654227;
            data[70] = 0.3643337;
            data[71] = 0.3656430;
            data[72] = 0.3670580;
            data[73] = 0.3708062;
            data[74] = 0.3870236;
            data[75] = 0.4190587;
            data[76] = 0.4606816;
            data[77] = 0.5090516;
            data[78] = 0.5551859;
            data[79] = 0.5871948;
            data[80] = 0.5993066;
            data[81] = 0.5963757;
            data[82] = 0.5834181;
            data[83] = 0.5639468;
            data[84] = 0.5449513;
            data[85] = 0.5300657;
            data[86] = 0.5189871;
            data[87] = 0.5076460;
            data[88] = 0.4938700;
            data[89] = 0.4778699;
            data[90] = 0.4598892;
            data[91] = 0.4406026;
            data[92] = 0.4192826;
            data[93] = 0.3972484;
            data[94] = 0.3755045;
            data[95] = 0.3557712;
            data[96] = 0.3405358;
            data[97] = 0.3317983;
            data[98] = 0.3292301;
            data[99] = 0.3319176;
            data[100] = 0.3387939;
            data[101] = 0.3503866;
            data[102] = 0.3672051;
            data[103] = 0.3886984;
            data[104] = 0.4128949;
            data[105] = 0.4361565;
            data[106] = 0.4552380;
            data[107] = 0.4699493;
            data[108] = 0.4812907;
            data[109] = 0.4892795;
            data[110] = 0.4942096;
            data[111] = 0.4980412;
            data[112] = 0.5051600;
            data[113] = 0.5145865;
            data[114] = 0.5227886;
            data[115] = 0.5282514;
            data[116] = 0.5327634;
            data[117] = 0.5375110;
            data[118] = 0.5412158;
            data[119] = 0.5419412;
            data[120] = 0.5374361;
            data[121] = 0.5249175;
            data[122] = 0.5049144;
            data[123] = 0.4771816;
            data[124] = 0.4446523;
            data[125] = 0.4109211;
            data[126] = 0.3795016;
            data[127] = 0.3531715;
            data[128] = 0.3336141;
            data[129] = 0.3224169;
            data[130] = 0.3195213;
            data[131] = 0.3254765;
            data[132] = 0.3392112;
            data[133] = 0.3600058;
            data[134] = 0.3846884;
            data[135] = 0.4107060;
            data[136] = 0.4340002;
            data[137] = 0.4517395;
            data[138] = 0.4641226;
            data[139] = 0.4728850;
            data[140] = 0.4808915;
            data[141] = 0.4911268;
            data[142] = 0.5048870;
            data[143] = 0.5218518;
            data[144] = 0.5429436;
            data[145] = 0.5673052;
            data[146] = 0.5946087;
            data[147] = 0.6251726;
            data[148] = 0.6575752;
            data[149] = 0.6924540;
            data[150] = 0.7282934;
            data[151] = 0.7648469;
            data[152] = 0.8016031;
            data[153] = 0.8375096;
            data[154] = 0.8727801;
            data[155] = 0.9076217;
            data[156] = 0.9423987;
            data[157] = 0.9780953;
            data[158] = 1.0153579;
            data[159] = 1.0543365;
            data[160] = 1.0949512;
            data[161] = 1.1358820;
            data[162] = 1.1764443;
            data[163] = 1.2175297;
            data[164] = 1.2590437;
            data[165] = 1.2989791;
            data[166] = 1.3386376;
            data[167] = 1.3779218;
            data[168] = 1.4199905;
            data[169] = 1.4633463;
            data[170] = 1.5115001;
            data[171] = 1.5621202;
            data[172] = 1.6160408;
            data[173] = 1.6737501;
            data[174] = 1.7355157;
            data[175] = 1.8016337;
            data[176] = 1.8751411;
            data[177] = 1.9541096;
            data[178] = 2.0387497;
            data[179] = 2.1295063;
            data[180] = 2.2217433;
            data[181] = 2.3125723;
            data[182] = 2.3979128;
            data[183] = 2.4785871;
            data[184] = 2.5510626;
            data[185] = 2.6174859;
            data[186] = 2.6766519;
            data[187] = 2.7308585;
            data[188] = 2.7749503;
            data[189] = 2.8017446;
            data[190] = 2.8079836;
            data[191] = 2.7838958;
            data[192] = 2.7334051;
            data[193] = 2.6679874;
            data[194] = 2.5997734;
            data[195] = 2.5441386;
            data[196] = 2.5138153;
            data[197] = 2.5138745;
            data[198] = 2.5414503;
            data[199] = 2.5929195;
            data[200] = 2.6622258;
            data[201] = 2.7435072;
            data[202] = 2.8337882;
            data[203] = 2.9331443;
            data[204] = 3.0378860;
            data[205] = 3.1518678;
            data[206] = 3.2732791;
            data[207] = 3.4032815;
            data[208] = 3.5384487;
            data[209] = 3.6832222;
            data[210] = 3.8251004;
            data[211] = 3.9724439;
            data[212] = 4.1160080;
            data[213] = 4.2612867;
            data[214] = 4.3999970;
            data[215] = 4.5358985;
            data[216] = 4.6690070;
            data[217] = 4.7962829;
            data[218] = 4.9180072;
            data[219] = 5.0312225;
            data[220] = 5.1254818;
            data[221] = 5.2080708;
            data[222] = 5.2726699;
            data[223] = 5.3257936;
            data[224] = 5.3656097;
            data[225] = 5.3826983;
            data[226] = 5.3586376;
            data[227] = 5.2632217;
            data[228] = 5.1270472;
            data[229] = 5.0993353;
            data[230] = 5.3654416;
            data[231] = 6.1842313;
            data[232] = 7.2091540;
            data[233] = 8.1887508;
            data[234] = 9.7586060;
            data[235] = 5.2103146;

            int j = 0;
            while (j < totalDatos)
            {
                j++;
            }
            // Every bin is real, so each conjugate equals its source. With tamano 256, k runs
            // 1..127 and writes bins 255..129 (235 = 256 - 21). The hard-coded entries 129..235
            // therefore end up as copies of bins 127..21, and only bins 1..127 keep their listed
            // values.
            for (int k = 1; k < tamano / 2; k++)
            {
                // Mirrors bins 1..tamano/2-1 as complex conjugates above bin tamano/2 so the
                // inverse transform comes out real. Bin tamano/2 (and its partner for an odd
                // tamano) is not covered here and is set to 1 on its own below.
                data[tamano - k] = Complex.Conjugate(data[k]);
            }
            //LA RESPUESTA EN EL CENTRO
            data[tamano / 2] = data[tamano - tamano / 2] = 1;

            // Aplicar la iFFT para obtener la respuesta al impulso
            Complex[] ifftResult = NaiveIDFT(data, tamano);

            // This is a circular rotation by half. For tamano 256, shiftedArray[0] is
            // ifftResult[128] and shiftedArray[128] is ifftResult[0], so sample 0 of the inverse
            // transform moves to the middle and the samples from the end of the transform sit
            // before it. For tamano 257, half is 128 and sample 0 lands at index 129.
            Complex[] shiftedArray = new Complex[tamano];
            int half = (tamano / 2);

            for (int i = 0; i < tamano; i++)
            {
                // The modulo wraps indexes past the end back to the start, so each source sample
                // is used exactly once.
                int index = (i + half) % tamano;
                shiftedArray[i] = ifftResult[index];
            }

            // Hands the rotated taps, tamano of them, to SaveFIRCoefficients.
            SaveFIRCoefficients(shiftedArray);
        }


        /// <summary>
        /// Builds a unit-magnitude spectrum whose phase grows with the square of the bin index,
        /// mirrors it, inverts it and saves the centred taps, using the same steps as
        /// button13_Click.
        /// </summary>
        private void pruebaFaseCuadratica()
        {
            // totalTaps sets both the IDFT length and the number of saved coefficients.
            int totalTaps = numeroDeTapsGlobal;
            // This fixed 256 is the count of designed bins; the conjugate mirror point is
            // totalTaps / 2.
            int zeroPad = 256;        // tu relleno fijo
            double fs = LaFrecuenciaDeSampleo;

            // This local respuesta hides the form's respuesta, which the load and plot handlers
            // use.
            Complex[] respuesta = new Complex[zeroPad];

            int tapsEfectivos = totalTaps;

            for (int k = 0; k < zeroPad; k++)
            {
                // The magnitude is 1 at every bin, so only the phase shapes the response.
                double mag = 1.0; // plana

                // faseExpoLineal sigue siendo lineal
                double faseBaseDeg = 0;
                // Although named in degrees, faseBaseDeg and k2BaseDeg are used as radians: their
                // product with k is called phaseRad and converted with 180/π.
                double k2BaseDeg = 12 * Math.PI;
                // Ramps linearly from 0 at k = 0 to 12π at k = 255 (zeroPad - 1). For k = 1 it is
                // 12π/255, about 0.1478.
                double faseLin = faseBaseDeg + (k2BaseDeg - faseBaseDeg) * ((double)k / (zeroPad - 1));

                // Multiplying the ramp by k makes the phase quadratic, -12π·k²/255 radians. k = 1
                // gives about -0.1478 rad, and k = 255 gives -12π·255, about -9613 rad. The value
                // is not wrapped into one turn before conversion.
                double phaseRad = -faseLin * k;
                // For k = 1 this gives about -8.47 degrees.
                double phiDeg = phaseRad * 180.0 / Math.PI;

                // getComplexDesdeMagFase receives the magnitude and the phase in degrees. Bin 0
                // gets phase 0.
                respuesta[k] = getComplexDesdeMagFase(mag, phiDeg);
            }

            // copiar a espectro efectivo
            Complex[] effective = new Complex[totalTaps];

            // Copying 256 bins into effective requires totalTaps of at least 256. Anything
            // shorter throws IndexOutOfRange.
            for (int k = 0; k < zeroPad; k++)
                effective[k] = respuesta[k];

            // simetría conjugada
            for (int k = 1; k < totalTaps / 2; k++)
                effective[totalTaps - k] =
                    Complex.Conjugate(effective[k]);

            // Nyquist (y su pareja con totalTaps impar)
            effective[totalTaps / 2] = effective[totalTaps - totalTaps / 2] = new Complex(1, 0);

            // --------------------------------------------------
            // IDFT
            // --------------------------------------------------

            Complex[] ifft = NaiveIDFT(effective, totalTaps);


            // The conjugate loop has already rewritten the bins above totalTaps/2 from the bins
            // below it. With totalTaps 256, bins 129..255 hold conjugates of bins 127..1,
            // overwriting the copied values, and bin 128 is forced to 1.
            Complex[] shifted = new Complex[totalTaps];
            // Same rotation as in button13_Click. shifted[0] is ifft[half], and ifft[0] moves to
            // index totalTaps - half.
            int half = totalTaps / 2;

            for (int i = 0; i < totalTaps; i++)
            {
                int index = (i + half) % totalTaps;
                shifted[i] = ifft[index];
            }

            // Saves the rotated taps.
            SaveFIRCoefficients(shifted);
        }
        /// <summary>
        /// Runs the quadratic-phase test.
        /// </summary>
        private void button12_Click_1(object sender, EventArgs e)
        {
            pruebaFaseCuadratica();
        }

        /// <summary>
        /// Delegates to RespaldoModificaFaseBanda1.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {

            RespaldoModificaFaseBanda1();


        }

        /// <summary>
        /// Replaces respuesta.Medicion with whatever AbrirYLeerArchivoSmaart returns, without
        /// redrawing anything.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            respuesta.Medicion =
            AbrirYLeerArchivoSmaart();

        }
        /// <summary>
        /// Loads like button15_Click, then invalidates pictureBoxRespuestas so the control
        /// repaints. No drawing call happens here, so a new curve appears only through that
        /// control's paint handling.
        /// </summary>
        private void button16_Click(object sender, EventArgs e)
        {
            // Obtener los datos del archivo Smaart
            respuesta.Medicion = AbrirYLeerArchivoSmaart();

            // Graficar sobre pictureBoxRespuestas
            pictureBoxRespuestas.Invalidate(); // fuerza repaint
        }

        /// <summary>
        /// Lets the user pick a text file, parses it with CargarDesdeArchivo into
        /// respuesta.Medicion, and plots it with dibuja3.
        /// </summary>
        private void CargarYGraficarMagnitudEnPictureBox2()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Archivos de texto (*.txt)|*.txt|Todos los archivos (*.*)|*.*";
                ofd.Title = "Selecciona archivo de respuesta frecuencial";

                // Cancelling or closing the dialog leaves respuesta.Medicion untouched.
                if (ofd.ShowDialog() != DialogResult.OK)
                    return;

                // The assignment comes before the empty check, so a file with no valid points
                // still replaces the previous measurement with a collection of zero points.
                respuesta.Medicion = CargarDesdeArchivo(ofd.FileName);

                if (respuesta.Medicion.Count == 0)
                {
                    // In that case nothing is drawn and the picture box keeps its previous image.
                    MessageBox.Show("No se encontraron puntos válidos.");
                    return;
                }

                dibuja3(respuesta.Medicion);
            }
        }

        /// <summary>
        /// Draws puntos onto a new bitmap the size of pictureBoxRespuestas and installs it as the
        /// box's Image. Entries are joined in list order, so an unsorted list draws strokes that go
        /// back and forth.
        /// </summary>
        private void dibuja3(List<FreqMagPhase> puntos)
        {
            // A new Bitmap is created on every call. The Graphics is disposed by the using block,
            // and the bitmap itself passes to the picture box at the end.
            Bitmap bmp = new Bitmap(pictureBoxRespuestas.Width, pictureBoxRespuestas.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);

                // The margins leave room for the dB labels on the left and the frequency labels
                // under the x axis.
                int leftMargin = 50;
                int rightMargin = 20;
                int topMargin = 20;
                int bottomMargin = 40;

                // The plot area is the box minus the margins. A box narrower than 70 px or shorter
                // than 60 px gives a negative width or height.
                int graphWidth = pictureBoxRespuestas.Width - leftMargin - rightMargin;
                int graphHeight = pictureBoxRespuestas.Height - topMargin - bottomMargin;

                using Pen axisPen = new Pen(Color.White, 1);

                // Eje Y (vertical)
                g.DrawLine(axisPen, leftMargin, topMargin, leftMargin, pictureBoxRespuestas.Height - bottomMargin);
                // Eje X (horizontal)
                g.DrawLine(axisPen, leftMargin, pictureBoxRespuestas.Height - bottomMargin,
                    pictureBoxRespuestas.Width - rightMargin, pictureBoxRespuestas.Height - bottomMargin);

                // Escalas
                double minFreq = 100;
                // The scales are fixed: two decades of frequency and a 36 dB span centred on 0 dB.
                // None of them is taken from the data.
                double maxFreq = 10000;
                double minDB = -18;
                double maxDB = 18;

                using Pen curvePen = new Pen(Color.Lime, 1);


                // The Count - 1 iterations join each point to the next. With zero or one point the
                // loop does not run, and only the axes and labels are drawn.
                for (int i = 0; i < puntos.Count - 1; i++)
                {
                    // A segment is drawn only if both ends lie in 100..10000 Hz. A point outside
                    // that range removes both segments touching it and leaves a gap.
                    if (puntos[i].Frecuencia < minFreq || puntos[i].Frecuencia > maxFreq)
                        continue;

                    if (puntos[i + 1].Frecuencia < minFreq || puntos[i + 1].Frecuencia > maxFreq)
                        continue;

                    // Log mapping: log10(f/100)/log10(100) runs from 0 to 1 across the axis. f =
                    // 1000 gives 1/2, placing it at leftMargin + graphWidth/2, and f = 200 gives
                    // about 0.15.
                    double x1 = leftMargin + (Math.Log10(puntos[i].Frecuencia / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    // Linear dB mapping puts +18 at the top and -18 at the bottom, so 0 dB lands
                    // at topMargin + graphHeight/2. Magnitudes are not clamped, so -24 dB maps to
                    // topMargin + 42/36·graphHeight, below the x axis.
                    double y1 = topMargin + ((maxDB - puntos[i].MagnitudDB) / (maxDB - minDB)) * graphHeight;

                    double x2 = leftMargin + (Math.Log10(puntos[i + 1].Frecuencia / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    double y2 = topMargin + ((maxDB - puntos[i + 1].MagnitudDB) / (maxDB - minDB)) * graphHeight;

                    // A NaN frequency passes the range tests, because comparisons with NaN are
                    // false. A NaN magnitude gives a NaN y. Either way the segment is skipped
                    // here.
                    if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
                        continue;

                    g.DrawLine(curvePen, (float)x1, (float)y1, (float)x2, (float)y2);
                }

                using Font font = new Font("Arial", 8);
                // Brushes.White is a shared stock brush, so it is not wrapped in a using
                // statement.
                Brush brush = Brushes.White;
                using Pen gridPen = new Pen(Color.Gray);

                // Líneas y etiquetas del eje X (frecuencia)
                double[] freqLabels = { 100, 200, 500, 1000, 2000, 5000, 10000 };
                foreach (double f in freqLabels)
                {
                    // Every fixed label lies inside the range, so this check only matters if the
                    // scale limits change.
                    if (f < minFreq || f > maxFreq) continue;

                    // Uses the same log mapping as the curve so the ticks line up with it; 1000
                    // sits in the middle.
                    double x = leftMargin + (Math.Log10(f / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    g.DrawLine(gridPen, (float)x, pictureBoxRespuestas.Height - bottomMargin, (float)x, pictureBoxRespuestas.Height - bottomMargin + 5);

                    // Values from 1000 up are shown in thousands with at most one decimal: 2000
                    // becomes "2k" and 10000 becomes "10k". Lower values print as whole numbers,
                    // such as "500".
                    string label = f >= 1000 ? $"{f / 1000:0.#}k" : $"{f:0}";
                    SizeF labelSize = g.MeasureString(label, font);
                    // Subtracting half the measured width centres the label under its tick.
                    g.DrawString(label, font, brush, (float)(x - labelSize.Width / 2), pictureBoxRespuestas.Height - bottomMargin + 5);
                }

                // Líneas y etiquetas del eje Y (magnitud en dB)
                double[] dbLabels = { -12, -6, 0, 6, 12 };
                using Pen gridPen2 = new Pen(Color.FromArgb(80, 255, 255, 255)); // semitransparente blanco

                foreach (double dbVal in dbLabels)
                {
                    // Uses the same mapping as the curve. -12 dB gives topMargin +
                    // 30/36·graphHeight, and +12 gives topMargin + 6/36·graphHeight.
                    double y = topMargin + ((maxDB - dbVal) / (maxDB - minDB)) * graphHeight;

                    // dibujar un pequeño tick en el margen izquierdo
                    g.DrawLine(gridPen, leftMargin - 5, (float)y, leftMargin, (float)y);

                    // etiqueta con magnitud
                    string label = $"{dbVal:0}";
                    SizeF labelSize = g.MeasureString(label, font);
                    // The label's right edge ends 2 px left of the 5 px tick. Subtracting half its
                    // height centres it vertically on the tick.
                    g.DrawString(label, font, brush, leftMargin - 5 - labelSize.Width - 2, (float)(y - labelSize.Height / 2));

                    // opcional: línea de cuadrícula horizontal
                    g.DrawLine(gridPen2, leftMargin, (float)y, pictureBoxRespuestas.Width - rightMargin, (float)y);
                }
                // Título del eje Y (opcional)
                g.DrawString("Magnitud (dB)", font, brush, 5, 5);
            }

            // The new bitmap is installed before the old image is disposed, so the box never holds
            // a disposed image. On the first call Image is null and the ?. operator skips
            // disposal.
            Image anterior = pictureBoxRespuestas.Image;
            pictureBoxRespuestas.Image = bmp;
            anterior?.Dispose();
        }

      

        /// <summary>
        /// Same plot as dibuja3 but targets pictureBoxMagnitud and draws only the dB ticks, without
        /// horizontal gridlines. Changes to the scale or margins need to be made in both methods.
        /// </summary>
        private void dibuja2(List<FreqMagPhase> puntos)
        {
            // Uses the same margins, log-frequency mapping and ±18 dB mapping as dibuja3, sized to
            // pictureBoxMagnitud.
            Bitmap bmp = new Bitmap(pictureBoxMagnitud.Width, pictureBoxMagnitud.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);

                int leftMargin = 50;
                int rightMargin = 20;
                int topMargin = 20;
                int bottomMargin = 40;

                int graphWidth = pictureBoxMagnitud.Width - leftMargin - rightMargin;
                int graphHeight = pictureBoxMagnitud.Height - topMargin - bottomMargin;

                using Pen axisPen = new Pen(Color.White, 1);

                // Eje Y (vertical)
                g.DrawLine(axisPen, leftMargin, topMargin, leftMargin, pictureBoxMagnitud.Height - bottomMargin);
                // Eje X (horizontal)
                g.DrawLine(axisPen, leftMargin, pictureBoxMagnitud.Height - bottomMargin,
                    pictureBoxMagnitud.Width - rightMargin, pictureBoxMagnitud.Height - bottomMargin);

                // Escalas
                double minFreq = 100;
                double maxFreq = 10000;
                double minDB = -18;
                double maxDB = 18;

                using Pen curvePen = new Pen(Color.Lime, 1);


                // Joins consecutive in-range points. As in dibuja3, points outside 100..10000 Hz
                // or with NaN coordinates break the line.
                for (int i = 0; i < puntos.Count - 1; i++)
                {
                    if (puntos[i].Frecuencia < minFreq || puntos[i].Frecuencia > maxFreq)
                        continue;

                    if (puntos[i + 1].Frecuencia < minFreq || puntos[i + 1].Frecuencia > maxFreq)
                        continue;

                    double x1 = leftMargin + (Math.Log10(puntos[i].Frecuencia / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    double y1 = topMargin + ((maxDB - puntos[i].MagnitudDB) / (maxDB - minDB)) * graphHeight;

                    double x2 = leftMargin + (Math.Log10(puntos[i + 1].Frecuencia / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    double y2 = topMargin + ((maxDB - puntos[i + 1].MagnitudDB) / (maxDB - minDB)) * graphHeight;

                    if (double.IsNaN(x1) || double.IsNaN(y1) || double.IsNaN(x2) || double.IsNaN(y2))
                        continue;

                    g.DrawLine(curvePen, (float)x1, (float)y1, (float)x2, (float)y2);
                }

                using Font font = new Font("Arial", 8);
                Brush brush = Brushes.White;
                using Pen gridPen = new Pen(Color.Gray);

                // Líneas y etiquetas del eje X (frecuencia)
                double[] freqLabels = { 100, 200, 500, 1000, 2000, 5000, 10000 };
                foreach (double f in freqLabels)
                {
                    if (f < minFreq || f > maxFreq) continue;

                    double x = leftMargin + (Math.Log10(f / minFreq) / Math.Log10(maxFreq / minFreq)) * graphWidth;
                    g.DrawLine(gridPen, (float)x, pictureBoxMagnitud.Height - bottomMargin, (float)x, pictureBoxMagnitud.Height - bottomMargin + 5);

                    string label = f >= 1000 ? $"{f / 1000:0.#}k" : $"{f:0}";
                    SizeF labelSize = g.MeasureString(label, font);
                    g.DrawString(label, font, brush, (float)(x - labelSize.Width / 2), pictureBoxMagnitud.Height - bottomMargin + 5);
                }

                // Líneas y etiquetas del eje Y (magnitud en dB)
                double[] dbLabels = { -12, -6, 0, 6, 12 };

                // Each dB value gets only a tick and a label here.
                foreach (double dbVal in dbLabels)
                {
                    double y = topMargin + ((maxDB - dbVal) / (maxDB - minDB)) * graphHeight;

                    // dibujar un pequeño tick en el margen izquierdo
                    g.DrawLine(gridPen, leftMargin - 5, (float)y, leftMargin, (float)y);

                    // etiqueta con magnitud
                    string label = $"{dbVal:0}";
                    SizeF labelSize = g.MeasureString(label, font);
                    g.DrawString(label, font, brush, leftMargin - 5 - labelSize.Width - 2, (float)(y - labelSize.Height / 2));
                }
                // Título del eje Y (opcional)
                g.DrawString("Magnitud (dB)", font, brush, 5, 5);
            }

            // Installs the new bitmap first and then disposes the old one, so the box never shows
            // a disposed image.
            Image anterior = pictureBoxMagnitud.Image;
            pictureBoxMagnitud.Image = bmp;
            anterior?.Dispose();
        }
    }
}
