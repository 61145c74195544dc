using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Carritos;

/// <summary>Turns the signed-in customer's cart into a sales order and answers the order.</summary>
public interface ICarritosConfirma
{
    Pedido Ejecuta(string p_empgrupo_cod, string p_emp_cod, IdUsuario p_id, string p_Comentario, string p_Rsocdir_cod, string p_su_ref_ped);

    public record Pedido(string Ggpedtip_cod, string Ggpedtip_des, int N_pedido, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom,
        DateTime F_ped, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom, string Monedas_cod, string Monedas_des, string Ggmenvio_cod, string Ggmenvio_des,
        Pedido.PedidoPortPag Portpag, string Atte, decimal Importe_lineas, decimal Importe_dto, decimal Importe_impu, decimal Importe_total, string Hist_sn, string Su_ref_ped,
        string ClasifCli1, string ClasifCli2, string ClasifCli3, string Comentario, decimal Importe_rec, string Monedas_iso)
    {
        /// <summary>Shipping costs; the use case reads the upper-case spellings (and Sin_determinar),
        /// the controller the others.</summary>
        public enum PedidoPortPag
        {
            Pagados, Debidos, Cargados, Sin_determinar,
            PAGADOS = Pagados, DEBIDOS = Debidos, CARGADOS = Cargados,
        }
    }
}
