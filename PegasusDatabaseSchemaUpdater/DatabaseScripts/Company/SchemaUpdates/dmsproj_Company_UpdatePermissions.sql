-- Permissions of table [dmsproj]: the roles get no grants beyond their membership.
SELECT ''
