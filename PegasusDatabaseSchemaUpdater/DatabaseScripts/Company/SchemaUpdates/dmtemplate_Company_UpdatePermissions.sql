-- Permissions of table [dmtemplate]: the roles get no grants beyond their membership.
SELECT ''
