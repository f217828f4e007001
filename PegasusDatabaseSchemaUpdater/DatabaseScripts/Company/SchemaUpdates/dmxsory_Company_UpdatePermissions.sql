-- Permissions of table [dmxsory]: the roles get no grants beyond their membership.
SELECT ''
