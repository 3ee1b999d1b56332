using System.ServiceModel;

namespace ElvoNex.GlobaleDefinitionen.Edi.Interfaces
{
    /// <summary>
    /// Artikelservice eines anderen Teils des Programms; der Code ruft keine Operation auf.
    /// </summary>
    [ServiceContract]
    public interface IArtikelService
    {
    }
}
