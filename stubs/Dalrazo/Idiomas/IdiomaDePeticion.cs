// Stand-in for the platform's request language (Dalrazo.Idiomas.Modelos): the culture the request
// asks for, which the host resolves from its Accept-Language header.
using System.Globalization;

namespace Dalrazo.Idiomas.Modelos;

public record IdiomaDePeticion(CultureInfo CultureInfo);
