// Namespaces that the first commit names in using directives but whose types are not part of it.
// Declaring them lets those using directives stand as written.

namespace ElvoNex.Backend.Datenzugriff
{
}

namespace ElvoNex.Implementationen.WebKatalog.Backend
{
}

namespace ElvoNex.Globaledefinitionen.WebKatalog.Backend
{
}

namespace ElvoNex.GlobaleDefinitionen.Wawi.Interfaces
{
}

namespace ElvoNex.GlobaleDefinitionen.WebService
{
}

namespace GlobaleDefinitionen.WebService.Datenzugriff
{
}

namespace GlobaleDefinitionen.WebService.Interfaces
{
}

namespace Implementationen.Datenbankzugriff
{
}

namespace ElvoNex.Tools
{
}

namespace ElvoNex.Globaledefinitionen
{
}

namespace ElvoNex.Implementationen.EDI
{
}

namespace ElvoNex.Implementationen.Exporte.DocumentExporters.ExcelExport
{
}

namespace ElvoNex.Implementationen.Exporte.DocumentExporters.PdfExport
{
}

namespace ImplementationenGlobaleDefinitionen.Edifact_Import
{
}

namespace ElvoNex.Tools.Extensions
{
}

namespace ElvoNex.Implementationen.Edifact.BasisInterfaces
{
}

namespace ElvoNex.Globaledefinitionen.WebKatalog.Backend.Definitionen
{
}

namespace GlobaleDefinitionen.Backend.Logging
{
}
