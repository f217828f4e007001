-- Permissions of table [dmlaptopcf]: the roles get no grants beyond their membership.
SELECT ''
