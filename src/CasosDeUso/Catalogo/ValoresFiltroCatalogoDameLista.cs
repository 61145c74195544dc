using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Catalogo;

/**
 * <summary>Caso de uso que devuelve los valores del filtro del catálago de artículos</summary>
 */
[CasoDeUso(typeof(IValoresFiltroCatalogoDameLista), ServiceLifetime.Scoped)]
public class ValoresFiltroCatalogoDameLista : IValoresFiltroCatalogoDameLista
{
    /** <summary>Repositorio</summary>*/
    private readonly IRepositorioDeCatalogo repositorio;

    /** <summary>Unidad de trabajo</summary>*/
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /** <summary>servicio de ajustes</summary>*/
    private readonly IServicioDeAjustes ajustes;

    /**
     * <summary>Constructor de la clase</summary>
     * <param name="p_unidadDeTrabajo">Unidad de trabajo</param>
     * <param name="p_repositorio">Repositorio</param>
     * <param name="p_ajustes">servicio de ajustes</param>
     */
    public ValoresFiltroCatalogoDameLista(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeCatalogo p_repositorio, IServicioDeAjustes p_ajustes)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.ajustes = p_ajustes;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_lista_gaclasif_cod">Clasificaciones de producto (parámetro de la ruta)</param>
     * <param name="p_campo">Campo por el que filtrar (parámetro de la ruta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <param name="p_filtrosClasifProd">Condiciones de filtrado (parámetro de la consulta), para los campos clasif-prod</param>
     * <returns>Array de valores del filtro</returns>
     */
    public IValoresFiltroCatalogoDameLista.ValorDeFiltro[] Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_lista_gaclasif_cod,
        IValoresFiltroCatalogoDameLista.campoParametro p_campo,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        Condicion p_filtrosClasifProd
    )
    {
        // Verificamos que el ajuste del menu devuelve una clasificación de nivel 0, si no es asi devolvemos una excepción de no--permitido
        String v_clatipCat = this.ajustes.Catalogos(p_empgrupo_cod, p_emp_cod).Menu.ClasificacionCatalogo[0].ClatipCat;

        // This checks the first catalogue classification level, not the menu levels that the other
        // catalogue cases check.
        if (String.IsNullOrEmpty(v_clatipCat))
            throw new NoPermitidoException();

        //Reformateo de p_lista_gaclasif_cod
        IEnumerable<String> v_clasif = p_lista_gaclasif_cod.Split(",").Select(p => p switch
        {
            "sin-valor" => "-",
            "con-valor" => "+",
            "todos" => "*",
            _ => p
        });
        String v_clasifFormateado = String.Join(';', v_clasif);

        return this.unidadDeTrabajo.Ejecuta(() =>
            {
                // The field to group by is sent as the enum's mapped value, not as its name.
                var v_valores = this.repositorio.DameListaFiltroCatalogo(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_clasifFormateado,
                    p_campo.ValorEnum(),
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos,
                    p_filtrosClasifProd
                );
                // The results are materialised inside the unit of work. The later projection
                // asserts that every row has an article count, and a row with a null count throws
                // an InvalidOperationException.
                return v_valores.ToArray();
            }
        ).Select(p => new IValoresFiltroCatalogoDameLista.ValorDeFiltro(
            p.Cod,
            p.Descrip,
            p.Imagen,
            p.NumeroArticulos!.Value
        )).ToArray();
    }
}
