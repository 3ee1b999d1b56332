/*
 * Image entry with name, FTP folder, image folder and creator, compared by value across all four
 * strings.
 */
using System;

namespace ElvoNex.Implementationen.WebService
{
    public class WsBild
    {
        public string Bildname { get; set; }
        public string FtpVerzeichnis { get; set; }
        public string BildVerzeichnis { get; set; }
        public string Ersteller { get; set; }

        public override string ToString()
        {
            return $"{nameof(Bildname)} = {Bildname}, FtpVerzeichnis = {FtpVerzeichnis}, BildVerzeichnis = {BildVerzeichnis}, {nameof(Ersteller)} = {Ersteller}";
        }

        /// <summary>
        /// Ordinal string comparisons; two null fields count as equal.
        /// </summary>
        protected bool Equals(WsBild other)
        {
            return string.Equals(Bildname, other.Bildname) && string.Equals(FtpVerzeichnis, other.FtpVerzeichnis) && string.Equals(BildVerzeichnis, other.BildVerzeichnis) && string.Equals(Ersteller, other.Ersteller);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact runtime types must match, so an instance of a subclass never equals a plain
            // WsBild.
            if (obj.GetType() != GetType()) return false;
            return Equals((WsBild) obj);
        }

        public override int GetHashCode()
        {
            // Combines the same four fields that Equals compares, multiplying by 397 and XOR-ing
            // in each next hash; unchecked lets the product wrap instead of throwing, and null
            // fields add 0.
            unchecked
            {
                var hashCode = Bildname != null ? Bildname.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (FtpVerzeichnis != null ? FtpVerzeichnis.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (BildVerzeichnis != null ? BildVerzeichnis.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Ersteller != null ? Ersteller.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
