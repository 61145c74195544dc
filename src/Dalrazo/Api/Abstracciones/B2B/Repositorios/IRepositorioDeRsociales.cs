namespace Dalrazo.Api.Abstracciones.B2B.Repositorios;

public interface IRepositorioDeRsociales
{
    VerificacionRsocial VerificaRsocial(string p_rsocial_cod);

    public enum VerificacionRsocial { Ok, NoExisteRsocial }
}
