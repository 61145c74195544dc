using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The values of one filter of the customers list.</summary>
public interface IValoresFiltroClienteDameLista
{
    ValorDeFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, Campo p_campo, Condicion p_filtros, int? p_pagina);

    public record ValorDeFiltro(string Cod, string Descrip, string? Padre);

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
        [EnumMember(Value = "poblac_cod")]
        Poblac_cod,
        [EnumMember(Value = "provi_cod")]
        Provi_cod,
        [EnumMember(Value = "clasifCli1")]
        UUEE = ClasifCli1,
        [EnumMember(Value = "clasifCli2")]
        FormaPago = ClasifCli2,
        [EnumMember(Value = "clasifCli3")]
        RutaDeVenta = ClasifCli3,
        [EnumMember(Value = "ggclipr_cod")]
        Clientes = Ggclipr_cod,
        [EnumMember(Value = "rsocial_cod")]
        Rsocial = Rsocial_cod,
        [EnumMember(Value = "poblac_cod")]
        Poblacion = Poblac_cod,
        [EnumMember(Value = "provi_cod")]
        Provincia = Provi_cod,
    }
}
