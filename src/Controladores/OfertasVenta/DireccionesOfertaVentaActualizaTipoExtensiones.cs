/*
 * Maps the controller's address type, Fac or Env, to the use-case enum value of the same name. Any
 * other value, such as an undefined integer cast to the enum, throws
 * ParametrosIncorrectosException.
 */
using System.ComponentModel.DataAnnotations;




namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

/// <summary>
/// The methods have no this parameter, so they are called through the class name and not as
/// extension methods.
/// </summary>
public class DireccionesOfertaVentaActualizaTipoExtensiones
{
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo AModeloDeCasoDeUso(DireccionesOfertaVentaActualizaTipo p_valor)
    {
        switch(p_valor)
        {
            case DireccionesOfertaVentaActualizaTipo.Fac:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo.Fac;
            case DireccionesOfertaVentaActualizaTipo.Env:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo.Env;
        }

        // Reached only when neither case matched.
        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();


    }

    /// <summary>
    /// Returns null for null input; otherwise it maps exactly like the non-nullable overload and
    /// throws the same exception for unmapped values.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo? AModeloDeCasoDeUso(DireccionesOfertaVentaActualizaTipo? p_valor)
    {
        if (p_valor == null)
        {
            return null;
        }
        switch(p_valor.Value)
        {
            case DireccionesOfertaVentaActualizaTipo.Fac:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo.Fac;
            case DireccionesOfertaVentaActualizaTipo.Env:
                return Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Tipo.Env;
        }

        throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();


    }
}
