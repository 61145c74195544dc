using Dalrazo.Filtros;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

/// <summary>The customers of a company group as the signed-in user may see them (AD all, A its
/// agent's customers, C itself), with their contacts, addresses, remarks, indicators and
/// consumption.</summary>
public partial interface IRepositorioDeClientes
{
    /// <summary>Whether the customer exists and the signed-in user may reach it.</summary>
    VerificacionCliente VerificaClienteCompleto(string p_empgrupo_cod, int p_ggclipr_cod);

    /// <summary>Whether the customer buys from the company and the signed-in user may reach it.</summary>
    VerificacionCliente VerificaCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod);

    /// <summary>Ok when the contact exists; NoExiste otherwise.</summary>
    VerificacionCliente VerificaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    ListadoPaginado<Cliente> DameLista(string p_empgrupo_cod, string p_emp_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The customer, or null when the user may not see it.</summary>
    Cliente DameCliente(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_usrnom_cod, string p_perfil, int? p_xxx_cod);

    /// <summary>Creates the customer and returns its new code.</summary>
    int Crea(string p_empgrupo_cod, string p_emp_cod, string p_ggclipr_nom, string p_rsocial_cod, string p_rsocial_nom, string p_web, string p_monedas_cod, string p_idiomas_cod);

    void Actualiza(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, JsonPatchOperacion[] p_peticion);

    IEnumerable<Contacto> DameListaContactos(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Contacto DameContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    void CreaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, string p_telefono, string p_email);

    /// <summary>Applies the patch and returns the contact's name after it.</summary>
    string ActualizaContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_valores);

    void BorraContacto(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    IEnumerable<Direccion> DameListaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The address of the type (SOC, FAC, ENV), or null.</summary>
    Direccion DameDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo);

    void CreaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo, string p_rsocdir_nom, string p_dir, string p_cod_postal, string p_poblac_cod, string p_poblac_nom, string p_provi_cod, string p_paises_cod, string p_telefono, string p_email, string p_telefax);

    void ActualizaDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo, JsonPatchOperacion[] p_valores);

    void BorraDireccion(string p_empgrupo_cod, int p_ggclipr_cod, string p_tipo);

    IEnumerable<Observacion> DameListaObservaciones(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    Observacion DameObservacion(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_ggobstip_cod);

    void ActualizaObservacion(string p_empgrupo_cod, int p_ggclipr_cod, string p_ggobstip_cod, JsonPatchOperacion[] p_valores);

    /// <summary>The value of the indicator (OFERTAS-PDTES, PEDIDOS-PDTES, ALBARANES-PDTES,
    /// FACTURAS-PDTES): the number of the customer's pending documents of that kind.</summary>
    object DameIndicador(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_indicador);

    /// <summary>The articles delivered to the customer between the dates, one row per article.</summary>
    ListadoPaginado<Consumo> DameListaConsumo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_consumo_des, DateTime p_f_consumo_has, string p_formatoImagen, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos);

    /// <summary>The consumption of one article by the customer between the dates, or null when it
    /// was not delivered to the customer then.</summary>
    Consumo DameConsumo(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, DateTime p_f_consumo_des, DateTime p_f_consumo_has, string p_gaart_cod, string p_formatoImagen);

    /// <summary>The customer's sales history: the amount and quantity delivered each month that had
    /// deliveries, of one article or (null) of all, oldest first.</summary>
    IEnumerable<VentaMensual> DameListaVentasMensuales(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string? p_gaart_cod);

    /// <summary>The articles of each delivery note of the company, to learn which are bought
    /// together.</summary>
    IEnumerable<string[]> DameListaArticulosPorAlbaran(string p_empgrupo_cod, string p_emp_cod);

    /// <summary>Each caller reads the answer under its own names: the names of one line mean the
    /// same.</summary>
    public enum VerificacionCliente
    {
        Ok,
        NoExiste,
        NoPermitido,
        OK = Ok,
        Correcto = Ok,
        CLIENTE_VALIDO = Ok,
        ClienteNoExiste = NoExiste,
        NO_EXISTE = NoExiste,
        CLIENTE_INEXISTENTE = NoExiste,
        NO_PERMITIDO = NoPermitido,
        ClienteNoPermitido = NoPermitido,
        EmpresaNoPermitida = NoPermitido,
        CLIENTE_INVALIDO = NoPermitido,
        NoPermiteInsercion = NoPermitido,
    }

    public record Cliente(int Ggclipr_cod, string Ggclipr_nom, string Rsocial_cod, string Rsocial_nom, string Nombre_registro, string Ggestado_cod, string Ggestado_des, string Web, DateTime? F_ult_ope, string Ggmenvio_cod, string Ggmenvio_des, int? Gvagente_cod, string Gvagente_nom, int? Ggclipr_fac, string Ggclipr_fac_nom, string Monedas_cod, string Monedas_des, string Monedas_tarif_cod, string Monedas_tarif_des, string Monedas_tarif_iso, string Idiomas_cod, string Idiomas_des, int? Central_cod, string Central_des, string Emp_master, string Emp_master_des, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefonos, string Email, string Telefax, string Rsoccondi_def, CondicionDePago Rsoccondi);

    public record CondicionDePago(string Descrip, string Fpago_cod, string Fpago_des, int? Diapag1, int? Diapag2, int? Diapag3, int? Diapag4, string Fin_mes_sn);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);

    public record Direccion(string Tipo, string Rsocdir_cod, string Rsocdir_nom, string Dir, string Cod_postal, string Poblac_cod, string Poblac_nom, string Provi_cod, string Provi_nom, string Paises_cod, string Paises_nom, string Telefono, string Email, string Telefax);

    public record Observacion(string Ggobstip_cod, string Descrip, string Comentario);

    public record Consumo(string Gaart_cod, string Gaart_des, string Gaart_des_des, decimal Pr_precio_ult_consumo, decimal Cantidad_ult_consumo, decimal Cantidad_Total, string Ggalbtip_cod_ult_consumo, int N_albaran_ult_consumo, DateTime F_ult_consumo, decimal? CantidadDisponible, string Disponibilidad, DateTime? F_disponible, string Imagen, string Color, string ColorRGB, string Talla, string ClasifProd1, string ClasifProd2, string ClasifProd3, string ClasifProd4, string ClasifProd5, string Monedas_cod, string Monedas_des, string Monedas_iso, int Mes_mov);

    /// <summary>Mes is the first day of the month.</summary>
    public record VentaMensual(DateTime Mes, decimal Cantidad, decimal Importe);

    /// <summary>Whether the customer may have documents of the class (e.g. "PED").</summary>
    VerificacionCliente VerificaClienteDoc(string p_empgrupo_cod, string p_emp_cod, int p_ggclipr_cod, string p_clase);
}
