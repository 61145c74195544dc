using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Catalogo;

/**
 * <summary>Caso de uso que devuelve el catálago de artículos por nivel</summary>
 */
[CasoDeUso(typeof(ICatalogoDameArticulosNivel), ServiceLifetime.Scoped)]
public class CatalogoDameArticulosNivel : ICatalogoDameArticulosNivel
{
    /** <summary>Repositorio</summary>*/
    private readonly IRepositorioDeCatalogo repositorio;

    /** <summary>Usuario</summary>*/
    private readonly UsuarioDePeticion usuario;

    /** <summary>Unidad de trabajo</summary>*/
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /** <summary>servicio de ajustes</summary>*/
    private readonly IServicioDeAjustes ajustes;

    /** <summary>Servicio de Markdown</summary>*/
    private readonly IMarkdown markdown;

    /**
     * <summary>Constructor de la clase</summary>
     * <param name="p_unidadDeTrabajo">Unidad de trabajo</param>
     * <param name="p_repositorio">Repositorio</param>
     * <param name="p_ajustes">servicio de ajustes</param>
     * <param name="p_usuario">Usuario</param>
     * <param name="p_markdown">Servicio de Markdown</param>
     */
    public CatalogoDameArticulosNivel(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeCatalogo p_repositorio,
        IServicioDeAjustes p_ajustes,
        UsuarioDePeticion p_usuario,
        IMarkdown p_markdown
    )
    {
        // The agent code used for pricing and stock is read from the request user, not from the
        // route.
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.ajustes = p_ajustes;
        this.usuario = p_usuario;
        this.markdown = p_markdown;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_lista_gaclasif_cod">Clasificaciones de producto (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_ggclipr_cod">Código de cliente/proveedor (parámetro de la ruta)</param>
     * <param name="p_filtrosCatalogo">Condiciones de filtrado para los artículos (parámetro de la consulta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <param name="p_formatoImagen">Devolver la URL completa o sólo el nombre del fichero</param>
     * <returns>Array de artículos</returns>
     */
    public ICatalogoDameArticulosNivel.Articulo[] Ejecuta(
        string p_empgrupo_cod,
        string p_lista_gaclasif_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Condicion p_filtrosCatalogo,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ICatalogoDameArticulosNivel.FormatoImagen p_formatoImagen
    )
    {
        // Verificamos que el ajuste del menu devuelve una clasificación de nivel 0, si no es asi devolvemos una excepción de no--permitido
        String v_clatipMenu = this.ajustes.Catalogos(p_empgrupo_cod, p_emp_cod).Menu.ClasificacionMenu[0].ClatipMenu;

        // The first menu classification level must have a type configured, otherwise the level
        // catalogue is refused. An empty list of menu levels fails on the index before this check
        // runs.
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

        String v_clasifFormateado = String.Join(';', v_clasif);

        // The settings check and the reformatting happen before the unit of work opens, so a
        // refused request does no repository work.
        return this.unidadDeTrabajo.Ejecuta(() =>
            {
                // Devolvemos el resultado
                var v_art = this.repositorio.DameListaCatalogoNivel(
                    p_empgrupo_cod,
                    p_emp_cod,
                    p_ggclipr_cod,
                    this.usuario.Gvagente_cod,
                    p_formatoImagen.ValorEnum(),
                    v_clasifFormateado,
                    p_filtrosCatalogo,
                    p_filtros,
                    p_orden,
                    p_pagina,
                    p_elementos
                );
                // The description uses the Markdown text when present and the plain text
                // otherwise, always reduced to plain text, the same as in the flat article list.
                return v_art.Select(p => new ICatalogoDameArticulosNivel.Articulo(
                    p.Gaart_cod,
                    p.Gaart_des,
                    p.Gaartdes_des_md != null
                        ? this.markdown.DameTextoPlano(p.Gaartdes_des_md, false)
                        : this.markdown.DameTextoPlano(p.Gaartdes_des, false),
                    p.Pr_precio,
                    p.Descuento,
                    p.CantidadDisponible,
                    p.Disponibilidad,
                    p.F_disponible,
                    p.Imagen,
                    p.CantidadVendida,
                    p.Color,
                    p.ColorRgb,
                    p.Talla,
                    p.ClasifProd1,
                    p.ClasifProd2,
                    p.ClasifProd3,
                    p.ClasifProd4,
                    p.ClasifProd5,
                    p.Monedas_cod,
                    p.Monedas_des,
                    p.Monedas_iso,
                    p.Pr_neto
                )).ToArray();
            }
        );
    }
}
