using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the sales invoices' due dates list.</summary>
public interface IValoresFiltroVencimientoFacturaVentaDameLista
{
    Valor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion p_filtros, int? p_pagina);

    public record Valor(string Cod, string Descrip, string? Padre = null);

    /// <summary>The route's fields in the order the controller knows them; the use case's own names
    /// stand for the field whose values they list, with the same field name for the repository.</summary>
    public enum Campo
    {
        [EnumMember(Value = "cfestado_cod")]
        Cfestado_cod,
        [EnumMember(Value = "factutipo_cod")]
        Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        N_factura,
        [EnumMember(Value = "ggclipr_cod")]
        Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial_cod,
        [EnumMember(Value = "cfestado_cod")]
        Estado = Cfestado_cod,
        [EnumMember(Value = "factutipo_cod")]
        Tipo = Factutipo_cod,
        [EnumMember(Value = "n_factura")]
        Factuacusec = N_factura,
        [EnumMember(Value = "ggclipr_cod")]
        Cliente = Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Razon = Rsocial_cod,
    }
}
