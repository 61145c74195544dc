using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>Sales offers: each offer (type and number) has revisions; each revision has chapters
/// with lines, a billing and a delivery address, discounts and surcharges.</summary>
public partial interface IRepositorioDeOfertasVenta
{
    /// <summary>The offer exists and the user may do with it what p_permite says.</summary>
    VerificacionOferta VerificaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, Permite p_permite);

    /// <summary>The revision exists and the user may do with it what p_permite says.</summary>
    VerificacionOferta VerificaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite);

    /// <summary>As VerificaRevision, and the revision is the offer's last one (the only one that changes).</summary>
    VerificacionOferta VerificaUltimaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, Permite p_permite = Permite.Lectura);

    /// <summary>The customer exists and the user may make offers for it.</summary>
    VerificacionOferta VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    /// <summary>The document type (p_clase "OFE") exists: Ok and its description, else the message.</summary>
    ResultadoValidacion DameDatosTipoDocum(string p_empgrupo_cod, string p_emp_cod, string p_clase, string p_ggofetip_cod);

    /// <summary>The offer state exists: Ok and its description, else the message.</summary>
    ResultadoValidacion DameDatosTipoEstado(string p_empgrupo_cod, string p_emp_cod, string p_ggestado_cod);

    /// <summary>The last revision of each offer the user sees.</summary>
    ListadoPaginado<Revision> DameListaOfertas(string p_empgrupo_cod, string p_emp_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Revision DameFichaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision);

    /// <summary>A new offer, revision 1, with its chapters and lines; returns its number.</summary>
    int CreaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_ggestado_cod,
        string p_su_ref_ofe, string p_comentario, IOfertasVentaCrea.OfertaCapitulo[] p_capitulos);

    void ActualizaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, JsonPatchOperacion[] p_peticion);

    void BorraOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe);

    /// <summary>A new last revision, a copy of the one before it.</summary>
    Revision CreaRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, DateTime p_f_revision, Permite p_permite);

    /// <summary>A new offer for the customer, a copy of the revision.</summary>
    Revision CopiaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_ggclipr_cod, DateTime p_f_ofe,
        IRevisionesOfertaVentaCopia.RecalculaPreciosYDescuentos p_recalcula);

    void BorraRevision(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision);

    void RechazaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_motivo_cod, string p_comentario);

    /// <summary>Makes the sales order of the revision and marks the revision confirmed.</summary>
    PedidoDeOferta ConfirmaOferta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_Rsocdir_cod,
        string p_comentario, string p_su_ref_ped);

    IEnumerable<CapituloDeOferta> DameListaCapitulos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The chapter; NoExisteException when the revision has no such chapter.</summary>
    CapituloDeOferta DameFichaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo);

    /// <summary>Returns the new chapter's number.</summary>
    int CreaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_descrip);

    void ActualizaCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, JsonPatchOperacion[] p_peticion);

    void BorraCapitulo(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo);

    IEnumerable<LineaDeOferta> DameListaLineas(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The line; null when the chapter has no such line.</summary>
    LineaDeOferta DameFichaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin);

    /// <summary>Returns the new line's number; a null price is the article's price.</summary>
    int CreaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, string p_gaart_cod,
        string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev, string p_motivo);

    void ActualizaLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin, JsonPatchOperacion[] p_peticion);

    void BorraLinea(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo, int p_n_lin);

    IEnumerable<DireccionDeOferta> DameListaDirecciones(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The address of the type (FAC or ENV); null when the revision has none.</summary>
    DireccionDeOferta DameFichaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo);

    void CreaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo, string p_rsocdir_nom,
        string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono,
        string p_email, string p_telefax);

    void ActualizaDireccion(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, string p_tipo, JsonPatchOperacion[] p_peticion);

    IEnumerable<DescuentoDeOferta> DameListaDescuentos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    IEnumerable<DescuentoDeOferta> DameListaRecargos(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision,
        Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>An offer line as it would be for the customer on that date: description, warehouse,
    /// price and expected date; no article when it can no longer be offered.</summary>
    IRepositorioDeDocumentos.LineaValida DameDatosLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_gaart_cod, decimal p_c_uni1);

    /// <summary>The customer's price of the article on that date for the quantity.</summary>
    decimal? DamePrecioLinea(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, string p_gaart_cod, decimal p_c_uni1);

    /// <summary>A line of the customer's last open offer, by chapter and line, as it would be on that date.</summary>
    LineaDeValidacion DameLineaDeValidacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_ofe, int? p_capitulo, int? p_n_lin);

    /// <summary>What the callers ask the check for.</summary>
    public enum Permite { Ninguno, Lectura, Consulta, Edicion, Modificar, Borrar, Copia, Rechazo, CambioDeEstado }

    /// <summary>The callers read the answer under several names: each group is one answer.</summary>
    public enum VerificacionOferta
    {
        Ok, Permitido = Ok, OfertaValida = Ok, Valido = Ok, EsRevisionActualYPuede = Ok,
        NoExiste, NoExisteRevision = NoExiste, OfertaNoExiste = NoExiste, EsRevisionInexistente = NoExiste,
        No, NoPermitido = No, OfertaNoPermitida = No, EsRevisionActualPeroNoPuede = No,
        FechaOferta,
    }

    public record Revision(string Ggofetip_cod, string Ggofetip_des, int N_ofe, int N_revision, int Ggclipr_cod, string Ggclipr_nom,
        int? Gvagente_cod, string Gvagente_nom, DateTime F_ofe, string Ggestado_cod, string Ggestado_des, string Rsocial_cod,
        string Rsocial_nom, string Monedas_cod, string Monedas_des, decimal Importe_lineas, decimal Importe_dto, decimal Importe_total,
        string Hist_sn, string Su_ref_ofe, string ClasifCli1, string ClasifCli2, string ClasifCli3, string Comentario,
        decimal Importe_rec, decimal Importe_impu, string Monedas_iso, string Portpag);

    public record ResultadoValidacion(bool Ok, string Descrip);

    public record LineaDeValidacion(string Descrip, DateTime? F_entrprev, string Gaalmnom_cod, string Gaalmnom_des, decimal? Pr_precio);

    public record PedidoDeOferta(string Ggpedtip_cod, int N_pedido);

    public record CapituloDeOferta(int Capitulo, string Descrip, decimal Importe);

    public record LineaDeOferta(int Capitulo, int N_lin, string Gaart_cod, string Gaart_des, string Descrip, string Gaalmnom_cod,
        string Gaalmnom_des, decimal C_uni1, decimal? C_serv1, string Gaunitip_uni1, string Gaunitip_uni1_des, decimal Pr_precio,
        decimal? Pj_dtomed, decimal Importe, string Motivo, DateTime? F_entrprev, string Hist_sn, string Disponibilidad,
        DateTime? F_disponible, string Monedas_cod, string Monedas_des, string Monedas_iso);

    public record DireccionDeOferta(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod,
        string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);

    public record DescuentoDeOferta(string Ggdtotip_cod, string Ggdtotip_des, decimal Base, decimal Pj_dto, decimal Importe,
        string Monedas_cod, string Monedas_des, string Monedas_iso);
}
