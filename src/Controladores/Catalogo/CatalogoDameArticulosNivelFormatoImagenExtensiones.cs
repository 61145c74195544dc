/*
 * Converts the controller's per-list image format enum into the use case's FormatoImagen, in a
 * plain form and a nullable form. The class is not static, so its methods are called by class name
 * rather than as extensions.
 */
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo;
public class CatalogoDameArticulosNivelFormatoImagenExtensiones
{
    /// <summary>
    /// L becomes Lista and F becomes Ficha; anything else throws ParametrosIncorrectosException.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen AModeloDeCasoDeUso(CatalogoDameArticulosNivelFormatoImagen p_valor)
    {
        switch (p_valor)
        {
            case CatalogoDameArticulosNivelFormatoImagen.L:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen.Lista;
            case CatalogoDameArticulosNivelFormatoImagen.F:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen.Ficha;
            default:
                throw new ParametrosIncorrectosException();
        }
    }
    /// <summary>
    /// This is the nullable variant, for callers that may have no format.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen? AModeloDeCasoDeUso(CatalogoDameArticulosNivelFormatoImagen? p_valor)
    {
        // A missing format maps to a missing format: null in gives null out without reaching the
        // switch.
        if(p_valor == null)
        {
            return null;
        }
        // A present value follows the same table as the non-nullable overload, including the
        // exception for anything other than L or F.
        switch (p_valor.Value)
        {
            case CatalogoDameArticulosNivelFormatoImagen.L:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen.Lista;
            case CatalogoDameArticulosNivelFormatoImagen.F:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo.ICatalogoDameArticulosNivel.FormatoImagen.Ficha;
            default:
                throw new ParametrosIncorrectosException();
        }
    }
}
