/*
 * Answers a request with a plain-text body: a fixed German line saying the service checks the
 * application for licenses, followed by four lines drawn at random from a table of placeholder
 * texts. All lines are joined with the platform newline and sent as UTF-8. Get builds no text
 * itself; it sends the list from Ipsumlorem and returns the same context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;

namespace desk.LicensingSystem.Service.Routen;

public class EmptyRoute : RestResource
{
    public IHttpContext Get(IHttpContext context)
    {
        context.Response.SendResponse(string.Join(Environment.NewLine, Ipsumlorem()), Encoding.UTF8);
        return context;
    }

    private List<string> Ipsumlorem()
    {
        // The German header line always comes first, and the random lines follow it in the order
        // they are picked.
        var output = new List<string>();
        output.Add("Dieser Service überprüft Ihre Anwendung auf Lizenzen");

        // Only the values are ever read. The keys just have to be distinct, since a repeated key
        // would make the collection initializer throw when the dictionary is built. Several values
        // repeat across entries.
        var list = new Dictionary<string, string>()
        {
            { "Lorem ipsum dolor sit amet", "Consetetur sadipscing elitr, sed diam nonumy" },
            { "Eirmod tempor invidunt ut labore", "Et dolore magna aliquyam erat, sed diam voluptua" },
            { "At vero eos et accusam", "Et justo duo dolores et ea rebum" },
            { "Stet clita kasd gubergren", "No sea takimata sanctus est Lorem ipsum" },
            { "Duis autem vel eum iriure dolor", "Consetetur sadipscing elitr, sed diam nonumy eirmod tempor" },
            { "Invidunt ut labore et dolore", "Magna aliquyam erat, sed diam voluptua" },
            { "At vero eos et accusam et", "Justo duo dolores et ea rebum" },
            { "Stet clita kasd gubergren, no", "Sea takimata sanctus est Lorem ipsum" },
            { "Lorem ipsum dolor sit amet,", "Consetetur sadipscing elitr, sed diam nonumy" },
            { "Eirmod tempor invidunt ut", "Labore et dolore magna aliquyam erat, sed diam" },
            { "Voluptua at vero eos et", "Accusam et justo duo dolores et ea rebum" },
            { "In hendrerit in vulputate velit", "Sea takimata sanctus est Lorem ipsum" },
            { "Esse molestie consequat, vel illum", "Consetetur sadipscing elitr, sed diam nonumy" },
            { "Dolore eu feugiat nulla facilisis", "Labore et dolore magna aliquyam erat" },
            { "Sed diam voluptua at vero", "Eirmod tempor invidunt ut labore" },
            { "At vero eros et accumsan", "Magna aliquyam erat, sed diam voluptua" },
            { "Et iusto odio dignissim qui", "Justo duo dolores et ea rebum" },
            { "Blandit praesent luptatum zzril", "Sea takimata sanctus est Lorem ipsum" },
            { "Delenit augue duis dolore te", "Consetetur sadipscing elitr, sed diam nonumy" },
            { "Feugait nulla facilisi", "Labore et dolore magna aliquyam erat, sed diam" },
            { "Nam liber tempor cum soluta", "Accusam et justo duo dolores et ea rebum" },
            { "Nobis eleifend option congue", "Consetetur sadipscing elitr, sed diam nonumy" },
            { "Nihil imperdiet doming id", "Quod mazim placerat facer possim assum" },
            { "Ut wisi enim ad minim veniam", "Quis nostrud exerci tation ullamcorper" },
            { "Suscipit lobortis nisl ut", "Aliquip ex ea commodo consequat" },
            { "Consetetur sadipscing elitr", "Sed diam nonumy eirmod tempor invidunt" },
            { "Sanctus sea sed takimata", "Ut vero voluptua est lorem ipsum" },
            { "Magna aliquyam erat", "Sed diam voluptua, at vero eos" },
            { "Justo duo dolores", "Et ea rebum, stet clita kasd" }
        };

        // A new Random is created for every call, so each response gets its own draw.
        var randomGenerator = new Random();
        // Copying the values into a list lets picked items be removed without touching the
        // dictionary.
        var availableValues = list.Values.ToList();

        // Four draws from the 29 values, with the range shrinking 29, 28, 27, 26 as each pick is
        // removed. Remove drops only the first equal string, so a text stored under several keys
        // can still be drawn more than once.
        for (int i = 0; i < 4; i++)
        {
            var randomIndex = randomGenerator.Next(availableValues.Count);
            var randomValue = availableValues[randomIndex];
            output.Add(randomValue);
            availableValues.Remove(randomValue);
        }

        return output;
    }
}
