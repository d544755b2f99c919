/*
 * Reads a binary impulse-response file into one object. The file holds a fixed run of
 * little-endian header fields, two version-dependent values, the float samples and a trailing
 * ASCII info text. ReadFromFile reads strictly in field order, so the initializer's order is the
 * file layout, and reordering it misreads every field after the change.
 */
namespace WinFormsApp1
{
    public class PirFile
    {
        public string FileSignature;
        public uint Version;
        public int InfoSize;             // Tamaño del texto de la info
        public int Reserved1;
        public int Reserved2;
        public float FsKHz;              // Frecuencia de muestreo en KHz
        public int SampleRate;           // Frecuencia de muestreo en Hz
        public int Length;               // Cantidad de muestras
        public int InputDevice;
        public float DeviceSens;
        public int MeasurementType;
        public int AvgType;              // Averaging type
        public int NumAvg;               // Número de promedios
        public int BFiltered;            // Bandera
        public int GenType;              // Tipo de generador
        public float PeakLeft;
        public float PeakRight;
        public int GenSubtype;
        /// <summary>
        /// Null for files below version 0x101, whose header has two other 4-byte values here that
        /// are skipped.
        /// </summary>
        public int? CursorPos;           // Solo si Version >= 0x101
        public int? MarkerPos;           // Solo si Version >= 0x101
        public float[] PirData;          // Datos de respuesta al impulso
        public string InfoText;          // Texto informativo

        /// <summary>
        /// Throws InvalidDataException for a negative or oversized sample count or a negative info
        /// size. A file that ends inside the header makes BinaryReader throw EndOfStreamException.
        /// Disposing the reader closes the file.
        /// </summary>
        public static PirFile ReadFromFile(string path)
        {
            using (var br = new BinaryReader(File.OpenRead(path)))
            {
                var pir = new PirFile
                {
                    FileSignature = new string(br.ReadChars(4)),
                    Version = br.ReadUInt32(),
                    InfoSize = br.ReadInt32(),
                    Reserved1 = br.ReadInt32(),
                    Reserved2 = br.ReadInt32(),
                    FsKHz = br.ReadSingle(),
                    SampleRate = br.ReadInt32(),
                    Length = br.ReadInt32(),
                    InputDevice = br.ReadInt32(),
                    DeviceSens = br.ReadSingle(),
                    MeasurementType = br.ReadInt32(),
                    AvgType = br.ReadInt32(),
                    NumAvg = br.ReadInt32(),
                    BFiltered = br.ReadInt32(),
                    GenType = br.ReadInt32(),
                    PeakLeft = br.ReadSingle(),
                    PeakRight = br.ReadSingle(),
                    GenSubtype = br.ReadInt32()
                };

                // Según la versión, puede haber cursor y marker
                if (pir.Version >= 0x101)
                {
                    // Both branches consume 8 bytes, so the samples always start at the same
                    // offset: byte 80 when the signature is four single-byte characters.
                    pir.CursorPos = br.ReadInt32();
                    pir.MarkerPos = br.ReadInt32();
                }
                else
                {
                    br.ReadSingle(); // Saltar dos floats
                    br.ReadSingle();
                }

                // Leer datos del impulso
                long bytesRestantes = br.BaseStream.Length - br.BaseStream.Position;
                // The count must fit the bytes left at four per float; for example, 4000 remaining
                // bytes allow at most 1000 samples. This also stops a corrupt header from
                // allocating a huge array.
                if (pir.Length < 0 || pir.Length > bytesRestantes / sizeof(float))
                    throw new InvalidDataException("La cantidad de muestras del archivo PIR no es válida.");

                pir.PirData = new float[pir.Length];
                for (int i = 0; i < pir.Length; i++)
                {
                    pir.PirData[i] = br.ReadSingle();
                }

                // Leer texto del info
                long bytesTexto = br.BaseStream.Length - br.BaseStream.Position;
                if (pir.InfoSize < 0)
                    throw new InvalidDataException("El tamaño del texto del archivo PIR no es válido.");
                // Reads at most what remains, so text shorter than InfoSize is accepted rather
                // than failing.
                byte[] textBytes = br.ReadBytes((int)Math.Min(pir.InfoSize, bytesTexto));
                // ASCII decoding turns any byte above 127 into '?'.
                pir.InfoText = System.Text.Encoding.ASCII.GetString(textBytes);

                return pir;
            }
        }
    }
}
