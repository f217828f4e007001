-- Permissions of table [dmcontfld]: the roles get no grants beyond their membership.
SELECT ''
