/*
 * Returns the bytes of a sales-order Excel template, either the full file or the lines-only file.
 * The path comes from the configured options. The requesting user is read by email inside the unit
 * of work, and that user's culture and language code are interpolated into the path before the
 * file is read from disk.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Configuracion;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Utilidades;
using System.IO;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.PedidosVenta;

[CasoDeUso(typeof(IPedidosVentaPlantilla), ServiceLifetime.Scoped)]
public class PedidosVentaPlantilla: IPedidosVentaPlantilla
{
    private readonly OpcionesPlantillasExcel opciones;

    private readonly UsuarioDePeticion usuario;

    private readonly IRepositorioDeUsuarios repositorioUsuarios;

    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    public PedidosVentaPlantilla(IOptions<OpcionesPlantillasExcel> p_opciones,
                                    UsuarioDePeticion p_usuario, IRepositorioDeUsuarios p_repositorioUsuarios,
                                    IUnidadDeTrabajo p_unidadDeTrabajo)
    {
        opciones = p_opciones.Value;
        usuario = p_usuario;
        repositorioUsuarios = p_repositorioUsuarios;
        unidadDeTrabajo = p_unidadDeTrabajo;
    }

    public byte[] EjecutaStream(IPedidosVentaPlantilla.Tipo p_tipo)
    {
        // A user whose Perfil is "C" is refused the Total template, and this happens before any
        // configuration or repository access.
        if (usuario.Perfil == "C" && p_tipo == IPedidosVentaPlantilla.Tipo.Total)
        {
            throw new NoAutorizadoException();
        }

        string ruta;

        // Every tipo other than Total takes the lines-only path.
        if(p_tipo == IPedidosVentaPlantilla.Tipo.Total)
        {
            ruta = opciones.Pedidos.RutaFicheroCompleto;
        }
        else
        {
            ruta = opciones.Pedidos.RutaFicheroLineas;
        }

        var datosUsuario = unidadDeTrabajo.Ejecuta(()=>
        {
            return repositorioUsuarios.DameUsuario(usuario.Email);
        });

        ruta = InterpolacionDeCadenas.Interpola(ruta, new { idiomaCultura=datosUsuario.Culture_info, idiomaCod= datosUsuario.Idiomas_cod });
        // File.ReadAllBytes throws when the interpolated path has no file, so each culture and
        // language value that the path can take needs a matching file on disk.
        return File.ReadAllBytes(ruta);
    }
}
