using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the sales offers list.</summary>
public interface IValoresFiltroOfertaDameLista
{
    Valor[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion p_filtros, int? p_pagina);

    public record Valor(string Cod, string Descrip, string? Padre);

    /// <summary>The route's fields in the order the controller knows them; the use case's own names
    /// stand for the field whose values they list, with the same field name for the repository.</summary>
    public enum Campo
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
        [EnumMember(Value = "clasifCli1")]
        EstadoOferta = ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        EstadoDocumentoVenta = ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        Serie = ClasifCli3,
        [EnumMember(Value = "ggclipr_cod")]
        Cliente = Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        RecibirDe = Rsocial_cod,
        [EnumMember(Value = "ggofetip_cod")]
        TipoRectificativa = Ggofetip_cod,
        [EnumMember(Value = "ggestado_cod")]
        EstadoOfertDocRectificada = Ggestado_cod,
        [EnumMember(Value = "n_ofe")]
        DocRectificada = N_ofe,
        [EnumMember(Value = "gvagente_cod")]
        Viajante = Gvagente_cod,
    }
}
