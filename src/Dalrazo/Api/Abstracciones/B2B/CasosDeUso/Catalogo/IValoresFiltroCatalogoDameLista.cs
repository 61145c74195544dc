/*
 * Contract that, for the field chosen by campoParametro, returns each filter value with its
 * description, image and number of articles, under catalogue and classification filters.
 */
using System.Runtime.Serialization;
using Dalrazo.Filtros;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;

public interface IValoresFiltroCatalogoDameLista
{
    ValorDeFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_lista_gaclasif_cod, campoParametro p_campo, Condicion p_filtros, Ordenacion p_orden, int? p_pagina, int? p_elementos, Condicion p_filtrosClasifProd);

    public enum campoParametro
    {
        [EnumMember(Value = "gaclasif_cod")] gaclasif_cod,
    }

    public record ValorDeFiltro(string Cod, string Descrip, string Imagen, decimal NumeroArticulos);
}
