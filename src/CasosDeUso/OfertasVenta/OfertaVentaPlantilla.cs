/*
 * Returns the bytes of an Excel template file for sales offers. The template kind picks a
 * configured path. The requesting user's record is loaded by email so that its culture and
 * language codes can be interpolated into that path, and the resulting file is read whole into
 * memory.
 */
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Utilidades;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(IOfertaVentaPlantilla), ServiceLifetime.Scoped)]
public class OfertaVentaPlantilla : IOfertaVentaPlantilla
{
    private readonly OpcionesPlantillasExcel opciones;
    private readonly UsuarioDePeticion usuario;
    private readonly IRepositorioDeUsuarios repositorioUsuarios;
    private readonly IUnidadDeTrabajo unidadDeTrabajo;


    public OfertaVentaPlantilla(IOptions<OpcionesPlantillasExcel> p_opciones, UsuarioDePeticion p_usuario, IRepositorioDeUsuarios p_repositorioUsuarios, IUnidadDeTrabajo p_unidadDeTrabajo)
    {
        opciones = p_opciones.Value;
        usuario = p_usuario;
        repositorioUsuarios = p_repositorioUsuarios;
        unidadDeTrabajo = p_unidadDeTrabajo;
    }
    
    public byte[] EjecutaStream(IOfertaVentaPlantilla.Tipo p_tipo)
    {
        String ruta;
        // The "PorLineaDeOferta" kind reads the "RutaFicheroLineas" path, and every other kind
        // reads "RutaFicheroCompleto".
        if (p_tipo == IOfertaVentaPlantilla.Tipo.PorLineaDeOferta)
        {
            ruta = opciones.Ofertas.RutaFicheroLineas;
        }
        else
        {
            ruta = opciones.Ofertas.RutaFicheroCompleto;
        }
        
        
        // Only the user lookup runs inside the unit of work; the file read below happens after
        // that call has finished.
        IRepositorioDeUsuarios.Usuario v_usuario = unidadDeTrabajo.Ejecuta(() =>
        {
            return repositorioUsuarios.DameUsuario(usuario.Email);
        });
        
        // The path can vary per user, using Culture_info and Idiomas_cod as named members of the
        // anonymous object.
        ruta = InterpolacionDeCadenas.Interpola(ruta,new { v_usuario.Culture_info,v_usuario.Idiomas_cod});
        
        // File.ReadAllBytes throws if the interpolated path does not lead to a readable file, and
        // nothing here catches that.
        return File.ReadAllBytes(ruta);
    }

  
}
