/*
 * Pairs a System.Drawing.Font with an ExcelColor and gives the pair value equality, so equal
 * font-and-colour combinations match as one key in hashing containers.
 */
using System;
using System.Drawing;

namespace XLSExportDemo
{
  class FontInfo
  {
    public FontInfo(System.Drawing.Font font, ExcelColor color)
    {
      this.Font = font;
      this.Color = color;
    }

    public System.Drawing.Font Font { get; set; }
    public ExcelColor Color { get; set; }

    public override bool Equals(object obj)
    {
      if (obj is FontInfo)
        {
          FontInfo sec = (FontInfo)obj;
          return this.Font.Equals(sec.Font) && this.Color.Equals(sec.Color);
        }
        else
          return false;      
    }
    // Override GetHashCode as well, so that hashing containers will work properly
    public override int GetHashCode()
    {
      // XOR of both hashes, so pairs equal under Equals hash alike.
      return this.Font.GetHashCode() ^ this.Color.GetHashCode();
    }

    }
}
