/*
 * Holds a language code, a country name and a flag picture for one language. The picture is kept
 * only as a byte array, so XmlSerializer writes ByteImage and skips the Bitmap. Setting FlagImage
 * encodes the bitmap as BMP bytes, and each read of FlagImage decodes those bytes into a new
 * Bitmap.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;

namespace DraroNix
{
    [Serializable]
    public class Flag
    {
        private string languageCode;
        private string country;
        private byte [] byteImage;

        public Flag() { }

        public Flag(string languageCode, string country, Bitmap flagImage)
        {
            this.languageCode = languageCode;
            this.country = country;

            // Goes through the FlagImage setter, so the bitmap is stored as bytes; a null image
            // leaves byteImage null.
            this.FlagImage = flagImage;
        }

        public string LanguageCode
        {
            get {return languageCode;}
            set {languageCode = value;}
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        [XmlIgnore]
        public Bitmap FlagImage
        {
            get
            {
                if (byteImage == null)
                    return null;
                
                // GDI+ reads the stream for the Bitmap's whole life, so the stream is left open with it.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(byteImage);
                return new Bitmap(ms);
            }
            set
            {
                if (value == null)
                {
                    this.byteImage = null;
                    return;
                }

                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    // The bytes are BMP whatever the source format was; ByteImage can still be
                    // given other bytes directly.
                    value.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    this.byteImage = ms.ToArray();
                }
            }
        }

        public byte[] ByteImage
        {
            get { return byteImage; }
            set { byteImage = value; }
        }
        

        public override string ToString()
        {
            return languageCode +": "+country;
        }
    }
}
