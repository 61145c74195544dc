/*
 * Declares the fixed string sets that parameters accept for address types, image formats, client
 * indicators and list filter fields. Every enum gets the same three attributes: a JSON converter
 * that reads and writes the EnumMember strings, a model binder typed to the enum itself, and a
 * data contract name equal to the type name. The enums are spread over several namespaces, one per
 * controller group, though they share one file. C# member names differ from the wire strings in
 * case and punctuation, so code compares members while JSON carries the strings.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.Mvc.Binders;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra
{
    /// <summary>
    /// Member order sets the underlying numbers, Fac = 0 and Env = 1. JSON uses "FAC" and "ENV"
    /// instead, so reordering changes only the numeric values, not the JSON text.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesAlbaranCompraDameFichaTipo>))]
    [DataContract(Name = "DireccionesAlbaranCompraDameFichaTipo")]
    public enum DireccionesAlbaranCompraDameFichaTipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }
}

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta
{
    /// <summary>
    /// Declares the same two strings as the AlbaranesCompra enum above, but as a distinct type. A
    /// value of one cannot be passed where the other is expected without a conversion.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesAlbaranVentaDameFichaTipo>))]
    [DataContract(Name = "DireccionesAlbaranVentaDameFichaTipo")]
    public enum DireccionesAlbaranVentaDameFichaTipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }
}

namespace Dalrazo.Api.Modulo.B2B.Controladores.Articulos
{
    /// <summary>
    /// Each member's JSON string equals its name: L is written as "L" and F as "F", with L = 0 and
    /// F = 1 by declaration order.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ArticulosDameListaFormatoImagen>))]
    [DataContract(Name = "ArticulosDameListaFormatoImagen")]
    public enum ArticulosDameListaFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }

    /// <summary>
    /// Declares the same L/F pair as ArticulosDameListaFormatoImagen, but the two types share no
    /// code. A member added to one must be added to the other by hand if both are to accept it.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ArticulosDocumentosBusquedasFormatoImagen>))]
    [DataContract(Name = "ArticulosDocumentosBusquedasFormatoImagen")]
    public enum ArticulosDocumentosBusquedasFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }
}

namespace Dalrazo.Api.Modulo.B2B.Controladores.Catalogo
{
    /// <summary>
    /// Uses the same L and F strings as the Articulos image enums. Binding and JSON conversion go
    /// through this type's own binder and converter attributes.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<CatalogoDameArticulosFormatoImagen>))]
    [DataContract(Name = "CatalogoDameArticulosFormatoImagen")]
    public enum CatalogoDameArticulosFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }

    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<CatalogoDameArticulosNivelFormatoImagen>))]
    [DataContract(Name = "CatalogoDameArticulosNivelFormatoImagen")]
    public enum CatalogoDameArticulosNivelFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }

    /// <summary>
    /// Only one member is declared, so "clasifCat1" is the only string that maps to a value of this
    /// type. The wire text starts with a lowercase c while the member name starts with a capital.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroCatalogoDameListacampoParametro>))]
    [DataContract(Name = "ValoresFiltroCatalogoDameListacampoParametro")]
    public enum ValoresFiltroCatalogoDameListacampoParametro
    {
        [EnumMember(Value = "clasifCat1")]
        ClasifCat1,
    }
}

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    /// <summary>
    /// The ficha and lista consumption endpoints get separate L/F enums, here and in the next
    /// declaration, each with L = 0 and F = 1.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ConsumosDameFichaFormatoImagen>))]
    [DataContract(Name = "ConsumosDameFichaFormatoImagen")]
    public enum ConsumosDameFichaFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }

    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ConsumosDameListaFormatoImagen>))]
    [DataContract(Name = "ConsumosDameListaFormatoImagen")]
    public enum ConsumosDameListaFormatoImagen
    {
        [EnumMember(Value = "L")]
        L,
        [EnumMember(Value = "F")]
        F,
    }

    /// <summary>
    /// The update, delete and create address enums all declare FAC then ENV, giving Fac = 0 and Env
    /// = 1 in each.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesClienteActualizaTipo>))]
    [DataContract(Name = "DireccionesClienteActualizaTipo")]
    public enum DireccionesClienteActualizaTipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesClienteBorraTipo>))]
    [DataContract(Name = "DireccionesClienteBorraTipo")]
    public enum DireccionesClienteBorraTipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesClienteCreaTipo>))]
    [DataContract(Name = "DireccionesClienteCreaTipo")]
    public enum DireccionesClienteCreaTipo
    {
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    /// <summary>
    /// Adds SOC before FAC and ENV, so here Soc = 0, Fac = 1 and Env = 2. Casting a Fac from
    /// DireccionesClienteCreaTipo (0) by number into this type would give Soc, so convert by name
    /// or string.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<DireccionesClienteDameFichaTipo>))]
    [DataContract(Name = "DireccionesClienteDameFichaTipo")]
    public enum DireccionesClienteDameFichaTipo
    {
        [EnumMember(Value = "SOC")]
        Soc,
        [EnumMember(Value = "FAC")]
        Fac,
        [EnumMember(Value = "ENV")]
        Env,
    }

    /// <summary>
    /// The wire strings use hyphens, which C# identifiers cannot hold, so the members use
    /// underscores. For example, "PEDIDOS-PDTES" binds to Pedidos_pdtes, value 1.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<IndicadoresClienteDameValorIndicador>))]
    [DataContract(Name = "IndicadoresClienteDameValorIndicador")]
    public enum IndicadoresClienteDameValorIndicador
    {
        [EnumMember(Value = "OFERTAS-PDTES")]
        Ofertas_pdtes,
        [EnumMember(Value = "PEDIDOS-PDTES")]
        Pedidos_pdtes,
        [EnumMember(Value = "ALBARANES-PDTES")]
        Albaranes_pdtes,
        [EnumMember(Value = "FACTURAS-PDTES")]
        Facturas_pdtes,
    }
}

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    /// <summary>
    /// Each filter field enum lists the field strings accepted for one list. The strings keep their
    /// lowercase and underscore form, while the members capitalise only the first letter, e.g.
    /// "ggalbtip_cod" becomes Ggalbtip_cod.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroAlbaranCompraDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroAlbaranCompraDameListaCampo")]
    public enum ValoresFiltroAlbaranCompraDameListaCampo
    {
        /// <summary>
        /// These lists use clasifPro1 to clasifPro3, which differ from the clasifProd strings of
        /// the article filters, so each enum accepts only its own spelling.
        /// </summary>
        [EnumMember(Value = "clasifPro1")]
        ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        ClasifPro3,
        [EnumMember(Value = "ggestado_cod")]
        Ggestado_cod,
        [EnumMember(Value = "ggalbtip_cod")]
        Ggalbtip_cod,
        [EnumMember(Value = "n_albaran")]
        N_albaran,
    }

    /// <summary>
    /// Adds the clasifCli, ggclipr_cod, rsocial_cod and gvagente_cod fields to the AlbaranCompra
    /// field set. Here Ggestado_cod is 5, but it is 3 in ValoresFiltroAlbaranCompraDameListaCampo,
    /// so positions are not shared across enums.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroAlbaranDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroAlbaranDameListaCampo")]
    public enum ValoresFiltroAlbaranDameListaCampo
    {
        [EnumMember(Value = "clasifCli1")]
        ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        ClasifCli3,
        [EnumMember(Value = "ggclipr_cod")]
        Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial_cod,
        [EnumMember(Value = "ggestado_cod")]
        Ggestado_cod,
        [EnumMember(Value = "ggalbtip_cod")]
        Ggalbtip_cod,
        [EnumMember(Value = "n_albaran")]
        N_albaran,
        [EnumMember(Value = "gvagente_cod")]
        Gvagente_cod,
    }

    /// <summary>
    /// ValoresFiltroConsumoClienteDameListaCampo below declares these six strings in the same order
    /// with the same numbers, 0 to 5, but as a separate type.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroArticuloDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroArticuloDameListaCampo")]
    public enum ValoresFiltroArticuloDameListaCampo
    {
        [EnumMember(Value = "clasifProd1")]
        ClasifProd1,
        [EnumMember(Value = "clasifProd2")]
        ClasifProd2,
        [EnumMember(Value = "clasifProd3")]
        ClasifProd3,
        [EnumMember(Value = "clasifProd4")]
        ClasifProd4,
        [EnumMember(Value = "clasifProd5")]
        ClasifProd5,
        [EnumMember(Value = "gaart_cod")]
        Gaart_cod,
    }

    /// <summary>
    /// poblac_cod and provi_cod, at 5 and 6, appear in no other filter set declared here.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroClienteDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroClienteDameListaCampo")]
    public enum ValoresFiltroClienteDameListaCampo
    {
        [EnumMember(Value = "clasifCli1")]
        ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        ClasifCli3,
        [EnumMember(Value = "ggclipr_cod")]
        Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial_cod,
        [EnumMember(Value = "poblac_cod")]
        Poblac_cod,
        [EnumMember(Value = "provi_cod")]
        Provi_cod,
    }

    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroConsumoClienteDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroConsumoClienteDameListaCampo")]
    public enum ValoresFiltroConsumoClienteDameListaCampo
    {
        [EnumMember(Value = "clasifProd1")]
        ClasifProd1,
        [EnumMember(Value = "clasifProd2")]
        ClasifProd2,
        [EnumMember(Value = "clasifProd3")]
        ClasifProd3,
        [EnumMember(Value = "clasifProd4")]
        ClasifProd4,
        [EnumMember(Value = "clasifProd5")]
        ClasifProd5,
        [EnumMember(Value = "gaart_cod")]
        Gaart_cod,
    }

    /// <summary>
    /// Factutipo_cod is 3 and N_factura is 4 here, following the three clasifPro fields.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroFacturaCompraDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroFacturaCompraDameListaCampo")]
    public enum ValoresFiltroFacturaCompraDameListaCampo
    {
        [EnumMember(Value = "clasifPro1")]
        ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        ClasifPro3,
        [EnumMember(Value = "factutipo_cod")]
        Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        N_factura,
    }

    /// <summary>
    /// factutipo_cod sits at 3 and rsocial_cod at 7 here, while the client filter set puts
    /// rsocial_cod at 4. The same field string can therefore carry different numbers in different
    /// enums.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroFacturaDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroFacturaDameListaCampo")]
    public enum ValoresFiltroFacturaDameListaCampo
    {
        [EnumMember(Value = "clasifCli1")]
        ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        ClasifCli3,
        [EnumMember(Value = "factutipo_cod")]
        Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        N_factura,
        [EnumMember(Value = "ggclipr_cod")]
        Ggclipr_cod,
        [EnumMember(Value = "gvagente_cod")]
        Gvagente_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial_cod,
    }

    /// <summary>
    /// Declares nine fields, from ClasifCli1 = 0 through Gvagente_cod = 8, with ggofetip_cod and
    /// n_ofe at 6 and 7.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroOfertaDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroOfertaDameListaCampo")]
    public enum ValoresFiltroOfertaDameListaCampo
    {
        [EnumMember(Value = "clasifCli1")]
        ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        ClasifCli3,
        [EnumMember(Value = "ggclipr_cod")]
        Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial_cod,
        [EnumMember(Value = "ggestado_cod")]
        Ggestado_cod,
        [EnumMember(Value = "ggofetip_cod")]
        Ggofetip_cod,
        [EnumMember(Value = "n_ofe")]
        N_ofe,
        [EnumMember(Value = "gvagente_cod")]
        Gvagente_cod,
    }

    /// <summary>
    /// Mirrors the AlbaranCompra field set, with ggpedtip_cod and n_pedido in place of ggalbtip_cod
    /// and n_albaran at the same positions, 4 and 5.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumMemberConverter))]
    [ModelBinder(typeof(EnumBinder<ValoresFiltroPedidoCompraDameListaCampo>))]
    [DataContract(Name = "ValoresFiltroPedidoCompraDameListaCampo")]
    public enum ValoresFiltroPedidoCompraDameListaCampo
    {
        [EnumMember(Value = "clasifPro1")]
        ClasifPro1,
        [EnumMember(Value = "clasifPro2")]
        ClasifPro2,
        [EnumMember(Value = "clasifPro3")]
        ClasifPro3,
        [EnumMember(Value = "ggestado_cod")]
        Ggestado_cod,
        [EnumMember(Value = "ggpedtip_cod")]
        Ggpedtip_cod,
        [EnumMember(Value = "n_pedido")]
        N_pedido,
    }
}
