-- Permissions of table [cdetl]: the roles get no grants beyond their membership.
SELECT ''
