using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Purchase documents of the signed-in user: a supplier sees only its own, an administrator all.</summary>
public interface IRepositorioDePedidosCompra
{
    VerificacionPedido Verificapedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Permite p_permite);

    VerificacionPedido VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin, Permite p_permite);

    IEnumerable<Pedido> DameListaPedidos(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Pedido DameFichaPedido(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido);

    IEnumerable<Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, int p_n_lin);

    IEnumerable<DesRec> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<DesRec> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Direccion> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The document's address of the type given by its code; null if none.</summary>
    Direccion DameFichaDeDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggpedtip_cod, int p_n_pedido, string p_tipo);

    /// <summary>What the check is for: the order's discounts and one address (Dameponunalinea) or reading it (SoloLectura).</summary>
    public enum Permite { Dameponunalinea, SoloLectura }

    /// <summary>Callers read the outcomes with two spellings.</summary>
    public enum VerificacionPedido { Correcto, NoExiste, NoPermitido, Permite = Correcto }

    /// <summary>An order; Portpag is DEBIDOS, PAGADOS, CARGADOS or SIN-DETERMINAR, Hist_sn S or N.</summary>
    public record Pedido(string Ggpedtip_cod, string Ggpedtip_des, int N_pedido, int Ggclipr_cod, string Ggclipr_nom, int? Gvagente_cod, string Gvagente_nom,
        DateTime F_ped, string Ggestado_cod, string Ggestado_des, string Rsocial_cod, string Rsocial_nom, string Ggmenvio_cod, string Ggmenvio_des,
        string Portpag, string Atte, string Monedas_cod, string Monedas_des, string Monedas_iso, decimal Importe_lineas, decimal Importe_dto,
        decimal Importe_rec, decimal Importe_impu, decimal Importe_total, string Hist_sn, string Su_ref_ped, string ClasifPro1, string ClasifPro2,
        string ClasifPro3, string Comentario);

    public record Linea(int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod, string Gaalmnom_des, decimal C_uni1,
        decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, DateTime? F_entrprev,
        string Hist_sn, string Monedas_cod, string Monedas_des, string Monedas_iso);

    public record DesRec(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string Monedas_iso);

    /// <summary>An address of the document; Tipo is its type code (FAC, ENV).</summary>
    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom,
        string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
