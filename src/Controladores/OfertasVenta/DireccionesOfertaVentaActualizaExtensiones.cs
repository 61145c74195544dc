/*
 * Adapts an address update to its use case: the route keys pass through, the address type is
 * mapped to the use-case enum, and the JSON Patch operations go on as a new array.
 */
using System;
using System.Linq;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

public static class DireccionesOfertaVentaActualizaExtensiones
{
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Direccion
        Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, Int32 p_n_revision, DireccionesOfertaVentaActualizaTipo p_tipo, Dalrazo.Jsons.Modelos.JsonPatchOperacion[]? p_peticion)
    {
        // The type is converted before Ejecuta runs, so an unmapped value throws and never reaches
        // the use case; a null patch stays null.
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, DireccionesOfertaVentaActualizaTipoExtensiones.AModeloDeCasoDeUso(p_tipo), p_peticion != null ? p_peticion.Select(p_peticion_sub => p_peticion_sub).ToArray() : null);
    }
}
