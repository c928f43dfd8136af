using System;

public partial class CloudNodeMigrationHelper
{
    private void copyThreadFunction()
    {
        throw new NotImplementedException("[cloud-node]");
    }

    private void migratePlaylist()
    {
        throw new NotImplementedException("[cloud-node]");
    }
}
