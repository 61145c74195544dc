using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Sales delivery notes, as the signed-in user may see them.</summary>
public interface IRepositorioDeAlbaranesVenta
{
    /// <summary>Whether the delivery note exists and the user may read it.</summary>
    VerificacionAlbaran VerificaAlbaran(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Permite p_permite);

    /// <summary>Whether the line exists in a delivery note the user may read.</summary>
    VerificacionAlbaran VerificaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin, Permite p_permite);

    ListadoPaginado<Albaran> DameListaAlbaranes(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Albaran DameFichaAlbaranes(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran);

    IEnumerable<Linea> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Linea DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, int p_n_lin);

    IEnumerable<Descuento> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Descuento> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<Direccion> DameListaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The address of the type (its stored code, "FAC" or "ENV"); null when the note has none.</summary>
    Direccion? DameFichaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, string p_tipo);

    /// <summary>The use cases ask for Lectura or Ver: both are the right to read.</summary>
    public enum Permite { Lectura, Ver = Lectura }

    /// <summary>The use cases read the results with two spellings each.</summary>
    public enum VerificacionAlbaran { Correcto, NoExiste, NoPermitido, No_existe = NoExiste, No_Permitido = NoPermitido }

    public record Albaran(
        string Ggalbtip_cod,
        string Ggalbtip_des,
        int N_albaran,
        int Ggclipr_cod,
        string Ggclipr_nom,
        int? Gvagente_cod,
        string Gvagente_nom,
        DateTime F_albaran,
        string Ggestado_cod,
        string Ggestado_des,
        string Rsocial_cod,
        string Rsocial_nom,
        string Monedas_cod,
        string Monedas_des,
        string? Monedas_iso,
        string Ggmenvio_cod,
        string Ggmenvio_des,
        string Portpag,
        string? Atte,
        decimal Importe_lineas,
        decimal Importe_dto,
        decimal Importe_rec,
        decimal Importe_impu,
        decimal Importe_total,
        string Hist_sn,
        string? Su_ref_albaran,
        string? ClasifCli1,
        string? ClasifCli2,
        string? ClasifCli3,
        string? Comentario);

    public record Linea(int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod, string Gaalmnom_des, decimal C_uni1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio, decimal? Pj_dtomed, decimal Importe, string Hist_sn, string Monedas_cod, string Monedas_des, string? Monedas_iso);

    /// <summary>A discount or a surcharge of the note.</summary>
    public record Descuento(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe, string Monedas_cod, string Monedas_des, string? Monedas_iso);

    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);
}
