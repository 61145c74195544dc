/*
 * Contract that lists the images of one article, paged, as URL, description and observation; it
 * takes no filter or order.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Articulos;

public interface IArticulosDameImagenes
{
    Imagen[] Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_gaart_cod, int? p_pagina, int? p_elementos);

    public record Imagen(string Url, string Descripcion, string Observacion);
}
