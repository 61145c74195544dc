/*
 * Two private iterator methods compare an offer model sent for validation with values computed by
 * the offers repository, and yield JSON patch operations that bring the model in line.
 * ValidaArticulo handles a change of article on one line and yields a Replace for each of five
 * fields that differ. ValidaFechaOferta handles a change of offer date across the returned lines,
 * yielding Replace or Remove operations. Both are lazy: the repository call in a unit of work runs
 * only when the caller starts enumerating, and p_modelo is read but never changed.
 */
using Macross.Json.Extensions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using Dalrazo.Utilidades;
using Dalrazo.Validaciones.Servicios;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.Emails.Servicios;
using Dalrazo.Jsons.Servicios;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeOfertasVenta;
using static Dalrazo.Api.Abstracciones.B2B.Repositorios.IRepositorioDeDocumentos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

public partial class OfertasVentaValida : IOfertasVentaValida
{
    private IEnumerable<JsonPatchOperacion> ValidaArticulo(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        JsonPatchOperacion operacion;
        // The operation value is cast to a string article code, and a value of any other type
        // throws InvalidCastException.
        String v_gaartPeticion = (string)p_operacion.Value!;
        RutaJson ruta = new RutaJson(p_operacion.Path);
        // The key of this relative path indexes p_modelo.Capitulos, and the key from Relativa(1)
        // below indexes that chapter's Lineas. The chapter and line numbers read through them may
        // be null and are passed on as such.
        RutaJsonRelativa rutaCapitulo = ruta.Relativa(3);

        int v_gcapitulo = (int)rutaCapitulo.EvaluaClave();

        int? v_capitulo = (int?)rutaCapitulo.Evalua("/capitulo").DameValor(p_modelo);

        RutaJson rutaLinea = new RutaJson(p_operacion.Path);
        RutaJsonRelativa rutaLin = rutaLinea.Relativa(1);
        int v_glin = (int)rutaLin.EvaluaClave();

        int? v_n_lin = (int?)rutaLin.Evalua("/n_lin").DameValor(p_modelo);

        LineaDeValidacion v_linea = unidadDeTrabajo.Ejecuta(() =>
        {
            return repositorio.DameLineaOfertaValida(p_empgrupo_cod, p_emp_cod,p_modelo.Ggofetip_cod,p_modelo.N_ofe,p_modelo.N_revision,v_capitulo,v_n_lin,v_gaartPeticion,cultureInfo);
        });

        // Each of the five checks stands alone, so a caller gets zero to five Replace operations.
        // They come in the order descrip, gaalmnom_des, f_entrprev, gaalmnom_cod, pr_precio, and
        // each path is built from the line path.
        if (p_modelo.Capitulos[v_gcapitulo].Lineas[v_glin].Descrip != v_linea.Descrip)
        {
            operacion = JsonPatchOperacion.Replace(rutaLin.Evalua("/descrip").ToString(),v_linea.Descrip);
            yield return operacion;
        }
        
        if (p_modelo.Capitulos[v_gcapitulo].Lineas[v_glin].Gaalmnom_des != v_linea.Gaalmnom_des)
        {
            operacion = JsonPatchOperacion.Replace(rutaLin.Evalua("/gaalmnom_des").ToString(),v_linea.Gaalmnom_des);
            yield return operacion;
        }
        
        if (p_modelo.Capitulos[v_gcapitulo].Lineas[v_glin].F_entrprev != v_linea.F_entrprev)
        {
            operacion = JsonPatchOperacion.Replace(rutaLin.Evalua("/f_entrprev").ToString(),v_linea.F_entrprev);
            yield return operacion;
        }
        
        if (p_modelo.Capitulos[v_gcapitulo].Lineas[v_glin].Gaalmnom_cod != v_linea.Gaalmnom_cod)
        {
            operacion = JsonPatchOperacion.Replace(rutaLin.Evalua("/gaalmnom_cod").ToString(),v_linea.Gaalmnom_cod);
            yield return operacion;
        }
        
        if (p_modelo.Capitulos[v_gcapitulo].Lineas[v_glin].Pr_precio != v_linea.Pr_precio)
        {
            operacion = JsonPatchOperacion.Replace(rutaLin.Evalua("/pr_precio").ToString(),v_linea.Pr_precio);
            yield return operacion;
        }
    }

    private IEnumerable<JsonPatchOperacion> ValidaFechaOferta(string p_empgrupo_cod,string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        JsonPatchOperacion operacion;
        DateTime v_f_ofePeticion = (DateTime)p_operacion.Value!;
        
        var v_lineas = unidadDeTrabajo.Ejecuta(() =>
        {
            return repositorio.DameLineasOfertaValida(p_empgrupo_cod, p_emp_cod,p_modelo.Ggofetip_cod, p_modelo.N_ofe, p_modelo.N_revision, v_f_ofePeticion);
        });
        
        var v_removidas = new List<(int, int)>();
        for (int i = 0; i < v_lineas.Length; i++)
        {
            var linea = v_lineas[i];
            // Item2 and Item4 are the chapter and line positions inside the model, used to read
            // the current line and, shifted by earlier removes, to build the patch path.
            var v_gcap = linea.Item2;
            var v_linNuevo = linea.Item3;
            var v_glin = linea.Item4;
            // A Remove shifts later elements of the same array down, so the patch index subtracts
            // the lines already removed before this one in the same chapter. For example, removing
            // positions 1 and 3 of chapter 0 yields /capitulos/0/lineas/1 and then
            // /capitulos/0/lineas/2 (3 − 1). Position 4 is then patched as index 2 (4 − 2).
            int v_glinPatch = v_glin - v_removidas.Count(r => r.Item1 == v_gcap && r.Item2 < v_glin);

            // A line with no article code for the new date is removed, and continue skips its
            // field checks.
            if (string.IsNullOrEmpty(v_linNuevo.Gaart_cod))
            {
                operacion = JsonPatchOperacion.Remove($"/capitulos/{v_gcap}/lineas/{v_glinPatch}");
                v_removidas.Add((v_gcap, v_glin));
                yield return operacion;
                continue;
            }

            // The model is still read at the original position v_glin, because p_modelo itself is
            // never modified; only the patch path uses v_glinPatch.
            if (p_modelo.Capitulos[v_gcap].Lineas[v_glin].Pr_precio != v_linNuevo.Pr_precio)
            {
                operacion = JsonPatchOperacion.Replace($"/capitulos/{v_gcap}/lineas/{v_glinPatch}/pr_precio",v_linNuevo.Pr_precio);
                yield return operacion;
            }

            if (p_modelo.Capitulos[v_gcap].Lineas[v_glin].F_entrprev != v_linNuevo.F_entrprev)
            {
                // This path ends in "f_entrprev", as the article check writes "/f_entrprev" for
                // the same field.
                operacion = JsonPatchOperacion.Replace($"/capitulos/{v_gcap}/lineas/{v_glinPatch}/f_entrprev",v_linNuevo.F_entrprev);
                yield return operacion;
            }
        }
    }
};
