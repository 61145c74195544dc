// Stand-in of the data layer: legal entities.
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Host.Tablas;
using Dalrazo.Api.Procesos.B2B.Contextos;

namespace Dalrazo.Api.Host.Repositorios;

public class RepositorioDeRsociales(ContextoSPYROVA p_bd) : IRepositorioDeRsociales
{
    public IRepositorioDeRsociales.VerificacionRsocial VerificaRsocial(string p_rsocial_cod) =>
        p_bd.Tabla<Rsocial>("rsociales").Any(r => r.Rsocial_cod == p_rsocial_cod)
            ? IRepositorioDeRsociales.VerificacionRsocial.Ok
            : IRepositorioDeRsociales.VerificacionRsocial.NoExisteRsocial;
}
