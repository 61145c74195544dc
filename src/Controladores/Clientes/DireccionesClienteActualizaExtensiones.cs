/*
 * Prepares an address-update request for the use case. The API address type is translated into the
 * use-case type, and the list of JSON Patch operations is passed on as a new array. The translator
 * has one overload for a plain value and one for a nullable value.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

public class DireccionesClienteActualizaTipoExtensiones
{
    /// <summary>
    /// Only Fac and Env are mapped. Any other value, such as an integer cast to the enum that names
    /// no member, throws ParametrosIncorrectosException.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo AModeloDeCasoDeUso(DireccionesClienteActualizaTipo p_valor) => p_valor switch
    {
        DireccionesClienteActualizaTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo.Fac,
        DireccionesClienteActualizaTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };

    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo? AModeloDeCasoDeUso(DireccionesClienteActualizaTipo? p_valor) => p_valor switch
    {
        null => null,
        DireccionesClienteActualizaTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo.Fac,
        DireccionesClienteActualizaTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };
}

public static class DireccionesClienteActualizaExtensiones
{
    /// <summary>
    /// C# evaluates arguments left to right, so the type is translated, and may throw, before the
    /// use case runs. A null patch list is passed as null; otherwise the identity Select plus
    /// ToArray builds a new array that holds the same operation objects.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Direccion Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza p_casoDeUso, string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteActualizaTipo p_tipo, Dalrazo.Jsons.Modelos.JsonPatchOperacion[]? p_peticion) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, DireccionesClienteActualizaTipoExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion?.Select(p_peticion_sub =>
    {
        return p_peticion_sub;
    }).ToArray());
}
