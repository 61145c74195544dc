using Microsoft.AspNetCore.Mvc;
using Dalrazo.Api.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;

[ApiController]
[ExtensionOpenApi("x-apigen-titulo", "Catalogo de artículos")]
public partial class CatalogoController : ControllerBase
{
}
