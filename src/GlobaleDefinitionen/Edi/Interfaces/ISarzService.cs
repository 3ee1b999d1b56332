using System.ServiceModel;

namespace ElvoNex.GlobaleDefinitionen.Edi.Interfaces
{
    /// <summary>
    /// Service der Schaufenster-Artikelzuordnung; der Code ruft keine Operation auf.
    /// </summary>
    [ServiceContract]
    public interface ISarzService
    {
    }
}
