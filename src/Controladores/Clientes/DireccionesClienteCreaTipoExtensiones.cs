/*
 * Translates the address type used for address creation from the API enum into the use-case type,
 * with one overload for a plain value and one for a nullable value.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

public class DireccionesClienteCreaTipoExtensiones
{
    /// <summary>
    /// Fac and Env map by name. Any other value, such as an integer cast to the enum that names no
    /// member, throws ParametrosIncorrectosException.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo AModeloDeCasoDeUso(DireccionesClienteCreaTipo p_valor) => p_valor switch
    {
        DireccionesClienteCreaTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo.Fac,
        DireccionesClienteCreaTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };

    /// <summary>
    /// Null maps to null and is never an error; only non-null values other than Fac and Env throw.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo? AModeloDeCasoDeUso(DireccionesClienteCreaTipo? p_valor) => p_valor switch
    {
        null => null,
        DireccionesClienteCreaTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo.Fac,
        DireccionesClienteCreaTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteCrea.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };
}
