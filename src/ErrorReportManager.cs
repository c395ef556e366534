/*
 * Reports errors and messages to Sentry and informs the user about unexpected failures. The static
 * constructor sets the scope user to the Windows user name and initializes the SDK with a fixed
 * DSN and the assembly version as release; it runs once before any member is used, so each capture
 * goes through an initialized SDK. HandleUnexpectedException captures the exception and shows its
 * message with the event id, while CaptureMessage and CaptureException only report.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using Sentry;

namespace Brameria;

internal static class ErrorReportManager
{
    static ErrorReportManager()
    {
        SentrySdk.ConfigureScope(scope =>
        {
            scope.User = new SentryUser
            {
                Username = Environment.UserName // Gets the user name of person currently logged into the Windows OS.
            };
        });

        SentrySdk.Init(o =>
        {
            if (o != null)
            {
                DsnAttribute dsn = new DsnAttribute("https://YOUR_SENTRY_KEY@sentry.io/YOUR_PROJECT_ID");
                o.Dsn = dsn.Dsn;
                // The assembly version becomes the release, so events can be told apart by build.
                o.Release = Assembly.GetExecutingAssembly().GetName().Version?.ToString();
            }
        });
    }

    private static HttpClientHandler CreateHttpClientHandler(DsnAttribute arg)
    {
        HttpClientHandler clientHandler = new HttpClientHandler();

        clientHandler.UseDefaultCredentials = true;
        if (clientHandler.Proxy != null)
        {
            clientHandler.Proxy.Credentials = CredentialCache.DefaultCredentials;
        }

        return clientHandler;
    }

    public static void HandleUnexpectedException(IMessenger messenger, Exception exception)
    {
        if (messenger == null)
        {
            throw new ArgumentNullException(nameof(messenger));
        }

        if (exception == null)
        {
            throw new ArgumentNullException(nameof(exception));
        }

        SentryId eventId = SentrySdk.CaptureException(exception);
        // Showing the event id lets a user's account of the error be matched with the captured
        // report.
        messenger.Info($"Une erreur inattendue s'est produite :\n\n{exception.Message}\n\nUn rapport a été envoyé (identifiant de l'événement : {eventId}).");
    }

    public static void CaptureMessage(string message)
    {
        // Blank or null messages are rejected so no empty events are sent.
        if (String.IsNullOrWhiteSpace(message))
        {
            throw new ArgumentException("Value cannot be null or whitespace.", nameof(message));
        }

        SentrySdk.CaptureMessage(message, SentryLevel.Info);
    }

    public static void CaptureException(Exception exception)
    {
        if (exception == null)
        {
            throw new ArgumentNullException(nameof(exception));
        }

        SentrySdk.CaptureException(exception);
    }
}
