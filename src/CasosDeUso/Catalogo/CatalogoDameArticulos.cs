using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Catalogo;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Filtros;
using Dalrazo.Utilidades;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.Catalogo;

/**
 * <summary>Caso de uso que devuelve el catálago de artículos</summary>
 */
[CasoDeUso(typeof(ICatalogoDameArticulos), ServiceLifetime.Scoped)]
public class CatalogoDameArticulos : ICatalogoDameArticulos
{
    /** <summary>Repositorio</summary>*/
    private readonly IRepositorioDeCatalogo repositorio;

    /** <summary>Servicio de verificaciones</summary>*/
    private readonly IVerificaciones verificaciones;

    /** <summary>Unidad de trabajo</summary>*/
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    /** <summary>Usuario</summary>*/
    private readonly UsuarioDePeticion usuario;

    /** <summary>Servicio de Markdown</summary>*/
    private readonly IMarkdown markdown;

    /**
     * <summary>Constructor de la clase</summary>
     * <param name="p_unidadDeTrabajo">Unidad de trabajo</param>
     * <param name="p_repositorio">Repositorio</param>
     * <param name="p_usuario">Usuario</param>
     * <param name="p_verificaciones">Servicio de verificaciones</param>
     * <param name="p_markdown">Servicio de Markdown</param>
     */
    public CatalogoDameArticulos(
        IUnidadDeTrabajo p_unidadDeTrabajo,
        IRepositorioDeCatalogo p_repositorio,
        UsuarioDePeticion p_usuario,
        IVerificaciones p_verificaciones,
        IMarkdown p_markdown
    )
    {
        // All collaborators come from dependency injection with the scoped lifetime declared on
        // the class attribute.
        this.unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = p_repositorio;
        this.usuario = p_usuario;
        this.verificaciones = p_verificaciones;
        this.markdown = p_markdown;
    }

    /**
     * <summary>Ejecuta el caso de uso</summary>
     * <param name="p_empgrupo_cod">Empresa del grupo del agente (parámetro de la ruta)</param>
     * <param name="p_emp_cod">Empresa del agente (parámetro de la ruta)</param>
     * <param name="p_ggclipr_cod">Código de cliente/proveedor (parámetro de la ruta)</param>
     * <param name="p_filtros">Condiciones de filtrado (parámetro de la consulta)</param>
     * <param name="p_orden">Ordenación (parámetro de la consulta)</param>
     * <param name="p_pagina">Número de página (parámetro de la consulta)</param>
     * <param name="p_elementos">Número de elementos a devolver (parámetro de la consulta)</param>
     * <param name="p_formatoImagen">Devolver la URL completa o sólo el nombre del fichero</param>
     * <returns>Array de artículos</returns>
     */
    public ICatalogoDameArticulos.Articulo[] Ejecuta(
        string p_empgrupo_cod,
        string p_emp_cod,
        int p_ggclipr_cod,
        Condicion p_filtros,
        Ordenacion p_orden,
        int? p_pagina,
        int? p_elementos,
        ICatalogoDameArticulos.FormatoImagen p_formatoImagen
    ) => unidadDeTrabajo.Ejecuta(() =>
    {
        // Validación de los datos
        this.verificaciones.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

        // Devolvemos el resultado
        var v_art = this.repositorio.DameListaCatalogo(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggclipr_cod,
            this.usuario.Gvagente_cod,
            p_formatoImagen.ValorEnum(),
            p_filtros,
            p_orden,
            p_pagina,
            p_elementos
        );
        // The article text prefers the Markdown description when it is present and otherwise falls
        // back to the plain description. Both pass through the Markdown service so the response
        // always carries plain text. The array is built inside the unit of work, so every
        // description is converted before the work ends.
        return v_art.Select(p => new ICatalogoDameArticulos.Articulo(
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
    });
}
