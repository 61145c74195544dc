/*
 * Request body for confirming an offer revision, holding the three values that
 * RevisionesOfertaVentaConfirmaExtensiones.Ejecuta unpacks.
 */
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = nameof(RevisionesOfertaVentaConfirmaConfirmacion))]
public class RevisionesOfertaVentaConfirmaConfirmacion
{
    public string Comentario { get; set; }

    public string Rsocdir_cod { get; set; }

    public string Su_ref_ped { get; set; }
}
