-- Permissions of table [dmstrn]: the roles get no grants beyond their membership.
SELECT ''
