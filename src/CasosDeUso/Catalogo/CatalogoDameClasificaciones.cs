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
 * <summary>Caso de uso que devuelve las clasificaciones de nivel 0 de artículo del catálago de artículos</summary>
 */
[CasoDeUso(typeof(ICatalogoDameClasificaciones), ServiceLifetime.Scoped)]
public class CatalogoDameClasificaciones : ICatalogoDameClasificaciones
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
    public CatalogoDameClasificaciones(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeCatalogo p_repositorio, IServicioDeAjustes p_ajustes)
    {
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.ajustes = p_ajustes;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <returns>Array de clasificaciones</returns>
     */
    public ICatalogoDameClasificaciones.Clasificacion[] Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos
    )
    {
        // Verificamos que el ajuste del menu devuelve una clasificación de nivel 0, si no es asi devolvemos una excepción de no--permitido
        String v_clatipMenu = this.ajustes.Catalogos(p_empgrupo_cod, p_emp_cod).Menu.ClasificacionMenu[0].ClatipMenu;

        // Level-0 classifications are only listed when the first menu level has a classification
        // type configured. A missing type returns a not-permitted error, not an empty list.
        if (String.IsNullOrEmpty(v_clatipMenu))
            throw new NoPermitidoException();

        // The repository result is materialised inside the unit of work. The mapping to the public
        // record runs afterwards, outside it.
        return this.unidadDeTrabajo.Ejecuta(() =>
            {
                // Devolvemos el resultado
                var v_lis = this.repositorio.DameListaClasificaciones(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos
                );
                // The call to ToArray forces the enumeration to run while the unit of work is
                // still active.
                return v_lis.ToArray();
            }
        ).Select(p => new ICatalogoDameClasificaciones.Clasificacion(
            p.Gaclasif_cod,
            p.Gaclasif_des,
            p.Imagen
        )).ToArray();
    }
}
