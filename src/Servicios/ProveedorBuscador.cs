/*
 * Builds one search index per company group, company and culture at construction and hands them
 * out by that key. The constructor runs once, inside a single unit-of-work execution, asking the
 * company repository for its list and creating a Buscador for each entry that shares the article
 * repository, unit of work, search options and Markdown service. Because the class is a singleton,
 * the set of indexes stays fixed after construction; Dispose disposes each one.
 */
using Macross.Json.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.Inyecciones.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

[Servicio(typeof(IProveedorBuscador), ServiceLifetime.Singleton)]
public class ProveedorBuscador : IProveedorBuscador, IDisposable
{
#region Datos
    private readonly Dictionary<IndiceEmpresa, IBuscador> indices = [];
#endregion

#region Funciones públicas
    public ProveedorBuscador(IRepositorioDeEmpresas p_repositorioEmpresas, IRepositorioDeArticulos p_repositorioArticulos, IUnidadDeTrabajo p_unidadDeTrabajo, IOptions<OpcionesBuscador> p_opcionesBuscador, IMarkdown p_markdown) {
        p_unidadDeTrabajo.Ejecuta(() =>
            {
                var vv_listaEmpresaIdioma = p_repositorioEmpresas.DameListaEmpresasCommerce();
                var vv_indices = vv_listaEmpresaIdioma.Select(p => new IndiceEmpresa(p.Empgrupo_cod, p.Emp_cod, p.CultureInfo)).ToArray();

                foreach (var vl_indice in vv_indices)
                {
                    // Assigning through the indexer means a repeated key does not throw, and the
                    // Buscador built last is kept.
                    indices[vl_indice] = new Buscador(p_repositorioArticulos, vl_indice.Empgrupo_cod, vl_indice.Emp_cod, vl_indice.CultureInfo, p_unidadDeTrabajo, p_opcionesBuscador.Value, p_markdown);
                }
            
            }
            );
    }

    public IBuscador DameIndice(string p_empgrupo_cod, string p_emp_cod, string p_cultureInfo)
    {
        // A new key matches a stored one by value, so equal strings find the index; a combination
        // with no index throws KeyNotFoundException.
        return indices[new IndiceEmpresa(p_empgrupo_cod, p_emp_cod, p_cultureInfo)];
    }

    public IBuscador[] DameIndices()
    {
        // Returns a new array, so callers iterating it are not affected by the dictionary itself.
        return indices.Values.ToArray();
    }

    public void Dispose()
    {
        foreach (var vl_par in indices)
        {
            vl_par.Value.Dispose();
        }
    }
#endregion

#region Clases privadas
    /// <summary>
    /// Record value equality over the three strings is what makes it usable as the dictionary key.
    /// </summary>
    private record IndiceEmpresa(string Empgrupo_cod, string Emp_cod, string CultureInfo);
#endregion
}
