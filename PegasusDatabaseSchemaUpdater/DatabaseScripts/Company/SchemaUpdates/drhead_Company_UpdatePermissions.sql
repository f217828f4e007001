-- Permissions of table [drhead]: the roles get no grants beyond their membership.
SELECT ''
