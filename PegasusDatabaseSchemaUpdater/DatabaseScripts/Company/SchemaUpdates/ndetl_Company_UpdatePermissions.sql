-- Permissions of table [ndetl]: the roles get no grants beyond their membership.
SELECT ''
