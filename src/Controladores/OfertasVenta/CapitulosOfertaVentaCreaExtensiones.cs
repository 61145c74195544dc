/*
 * Adapts the create-chapter request body to the chapter-creation use case. The route keys pass
 * through unchanged, and only the body's description is forwarded.
 */
using System;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

public static class CapitulosOfertaVentaCreaExtensiones
{
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea.CapituloDeOferta
        Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, Int32 p_n_ofe, Int32 p_n_revision, CapitulosOfertaVentaCreaCapituloDeOferta p_peticion)
    {
        // p_peticion must not be null, because its Descrip is read directly.
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion.Descrip);
    }
}
