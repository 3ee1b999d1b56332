using System;
using GlobaleDefinitionen;

namespace ElvoNex.Implementationen.WebService
{
  /// <summary>Implementierung der Schnittstelle IWakaEkSetAktualisierer.</summary>
  public class WakaEkSetAktualisierer : IWakaEkSetAktualisierer
  {
    #region Fields

    /// <summary>Das WebService-Implementationsobjekt für die Karteninformationen <see cref="IWakaService"/>.</summary>
    private readonly IWakaService _WakaImplementation;

    #endregion Fields

    #region Constructors

    /// <summary>Erzeugt eine neue Instanz der Implementation. </summary>
    public WakaEkSetAktualisierer() : this(
      new WakaImplementation())
    {
    }

    /// <summary>Erzeugt eine neue Instanz der Implementation.</summary>
    /// <param name="wakaImplementation">Das WebService-Implementationsobjekt für die Karteninformationen <see cref="IWakaService"/>.</param>
    public WakaEkSetAktualisierer(IWakaService wakaImplementation)
    {
      // The injected service is stored unchecked, so a null argument only fails later when the
      // EkSet values are updated.
      _WakaImplementation = wakaImplementation;
    }

    #endregion Constructors

    #region IWakaEkSetAktualisierer Members

    /// <summary>Aktualisiert die EkSetFelder auf den bestehenden Kataloginformationen. </summary>
    /// <param name="parameter">Die für den Vorgang erforderlichen Parameter.</param>
    /// <returns>Das Fehlerobjekt des Vorgangs.</returns>
    public FehlerObjekt AktualisiereEkSetWerte(ServerParameter parameter)
    {
      // Rejects a null parameter before the service is reached.
      _PruefeParameter(parameter);

      // The returned error object comes unchanged from the service, so callers must inspect it
      // themselves.
      return _WakaImplementation.AktualisiereAlleEkSetWerte(parameter);
    }

    #endregion IWakaEkSetAktualisierer Members

    #region Private Members

    /// <summary>
    /// Throws ArgumentNullException for null; any other parameter content is passed on as given.
    /// </summary>
    private void _PruefeParameter(ServerParameter parameter)
    {
      if (parameter == null)
      {
        throw new ArgumentNullException("parameter");
      }
    }

    #endregion Private Members
  }
}
