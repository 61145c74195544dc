/*
 * Translates the controller's OfertaVentaPlantillaTipo into the use-case
 * IOfertaVentaPlantilla.Tipo, and adds an EjecutaStream overload that does this translation before
 * running the template use case and returns its bytes.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

public class OfertaVentaPlantillaTipoExtensiones
{
    public static IOfertaVentaPlantilla.Tipo AModeloDeCasoDeUso(OfertaVentaPlantillaTipo p_valor)
    {
        switch (p_valor)
        {
            case OfertaVentaPlantillaTipo.Completo:
                return IOfertaVentaPlantilla.Tipo.Completo;
            case OfertaVentaPlantillaTipo.Lineas:
                return IOfertaVentaPlantilla.Tipo.Lineas;
            // Any value other than Completo or Lineas throws ParametrosIncorrectosException.
            default:
                throw new ParametrosIncorrectosException();
        }
    }

    /// <summary>
    /// Null passes through as null; other values follow the same cases as above.
    /// </summary>
    public static IOfertaVentaPlantilla.Tipo? AModeloDeCasoDeUso(OfertaVentaPlantillaTipo? p_valor)
    {
        if (p_valor.HasValue)
            switch (p_valor.Value)
            {
                case OfertaVentaPlantillaTipo.Completo:
                    return IOfertaVentaPlantilla.Tipo.Completo;
                case OfertaVentaPlantillaTipo.Lineas:
                    return IOfertaVentaPlantilla.Tipo.Lineas;
                default:
                    throw new ParametrosIncorrectosException();
            }
        else
            return default;
    }
}

public static class OfertaVentaPlantillaExtensiones
{
    /// <summary>
    /// The type is converted first, so an unknown value throws before the use case runs.
    /// </summary>
    public static byte[] EjecutaStream(this IOfertaVentaPlantilla p_casoDeUso, OfertaVentaPlantillaTipo p_tipo)
    {
        return p_casoDeUso.EjecutaStream(OfertaVentaPlantillaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
    }
}
