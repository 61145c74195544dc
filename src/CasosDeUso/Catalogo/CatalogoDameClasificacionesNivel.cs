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
 * <summary>Caso de uso que devuelve las clasificaciones de nivel de artículo del catálago de artículos</summary>
 */
[CasoDeUso(typeof(ICatalogoDameClasificacionesNivel), ServiceLifetime.Scoped)]
public class CatalogoDameClasificacionesNivel : ICatalogoDameClasificacionesNivel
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
    public CatalogoDameClasificacionesNivel(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeCatalogo p_repositorio,
        IServicioDeAjustes p_ajustes
    )
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.ajustes = p_ajustes;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_lista_gaclasif_cod">Clasificaciones de producto (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <returns>Array de clasificaciones</returns>
     */
    public ICatalogoDameClasificacionesNivel.Clasificacion[] Ejecuta(
        string p_empgrupo_cod,
        string p_lista_gaclasif_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos
    )
    {
        // Verificamos que el ajuste del menu devuelve una clasificación de nivel 1, si no es asi devolvemos una excepción de no--permitido
        String v_clatipMenu = this.ajustes.Catalogos(p_empgrupo_cod, p_emp_cod).Menu.ClasificacionMenu[1].ClatipMenu;

        // This checks the second menu level, not the first. A configuration with fewer than two
        // menu levels fails on the index before the emptiness check.
        if (String.IsNullOrEmpty(v_clatipMenu))
            throw new NoPermitidoException();

        //Reformateo de p_lista_gaclasif_cod
        IEnumerable<String> v_clasif = p_lista_gaclasif_cod.Split(",").Select(p => p switch
        {
            "sin-valor" => "-",
            "con-valor" => "+",
            "todos" => "*",
            _ => p
        });

        // The comma list from the route becomes ';'-separated, and the keywords are replaced by
        // "-", "+" and "*". For example "X,con-valor" becomes "X;+".
        String v_clasifFormateado = String.Join(';', v_clasif);

        // The query runs inside the unit of work and is materialised there. The projection happens
        // after the unit of work completes.
        return this.unidadDeTrabajo.Ejecuta(() =>
            {
                // Devolvemos el resultado
                var v_lis = this.repositorio.DameListaClasificacionesNivel(
                    p_empgrupo_cod,
                    p_emp_cod,
                    v_clasifFormateado,
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos
                );
                return v_lis.ToArray();
            }
        ).Select(p => new ICatalogoDameClasificacionesNivel.Clasificacion(
            p.Gaclasif_cod,
            p.Gaclasif_des,
            p.Imagen
        )).ToArray();
    }
}
