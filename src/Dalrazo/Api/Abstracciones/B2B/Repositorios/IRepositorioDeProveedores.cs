using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeProveedores
{
    /// <summary>Whether the supplier exists in the group (and the company, when one is given) and
    /// whether the signed-in user may see it.</summary>
    VerificacionProveedor VerificaProveedor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    VerificacionProveedor VerificaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    IEnumerable<Proveedor> DameListaProveedor(string p_empgrupo_cod, string p_emp_cod, string p_perfil, int? p_xxx_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Proveedor DameFichaProveedor(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_perfil, int? p_xxx_cod);

    IEnumerable<Contacto> DameListaContactos(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Contacto DameContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    IEnumerable<Direccion> DameListaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The supplier's address of the type given by its code (SOC, FAC, ENV); null if none.</summary>
    Direccion DameFichaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo);

    IEnumerable<Observacion> DameListaObservacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The value of the indicator given by its code (PEDIDOS-PDTES, ALBARANES-PDTES, FACTURAS-PDTES).</summary>
    object DameIndicador(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_indicador);

    /// <summary>Callers read the outcomes with two spellings.</summary>
    public enum VerificacionProveedor { Ok, NoExiste, NoPermitido, ProveedorNoExiste = NoExiste, ProveedorNoPermitido = NoPermitido }

    public record Proveedor(int Ggclipr_cod, string Ggclipr_nom, string Rsocial_cod, string Rsocial_nom, string Nombre_registro,
        string Ggestado_cod, string Ggestado_des, string Web, DateTime? F_ult_ope, string Ggmenvio_cod, string Ggmenvio_des,
        string Monedas_cod, string Monedas_des, string Monedas_tarif_cod, string Monedas_tarif_des, string Monedas_tarif_iso,
        string Idiomas_cod, string Idiomas_des, string Emp_master, string Emp_master_des, string Rsocdir_cod, string Rsocdir_nom,
        string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom,
        string Paises_cod, string Paises_nom, string Telefonos, string Email, string Telefax, string Rsoccondi_def,
        CondicionPago Rsoccondi);

    public record CondicionPago(string Descrip, string Fpago_cod, string Fpago_des, int? Diapag1, int? Diapag2, int? Diapag3, int? Diapag4, string Fin_mes_sn);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);

    /// <summary>An address; Tipo is its type code (SOC, FAC, ENV).</summary>
    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod,
        string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);

    public record Observacion(string Ggobstip_cod, string Descrip, string Comentario);
}
