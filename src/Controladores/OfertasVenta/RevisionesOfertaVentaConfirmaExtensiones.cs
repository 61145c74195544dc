/*
 * Lets a controller call the confirmation use case with a request object, unpacking its three
 * fields into the use case's flat parameter list.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

public static class RevisionesOfertaVentaConfirmaExtensiones
{
    /// <summary>
    /// A null p_peticion throws NullReferenceException before the use case runs; the route and
    /// revision values pass through unchanged.
    /// </summary>
    public static IRevisionesOfertaVentaConfirma.Pedido Ejecuta(this IRevisionesOfertaVentaConfirma p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, RevisionesOfertaVentaConfirmaConfirmacion p_peticion)
    {
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_peticion.Comentario, p_peticion.Rsocdir_cod, p_peticion.Su_ref_ped);
    }
}
